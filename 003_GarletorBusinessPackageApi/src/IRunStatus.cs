namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// This interface defines 4 parameters that can be used to pass context
	/// based information from wrapper task to tool being wrapped.
	/// Potential uses for these parameters will be better defined as real life examples are
	/// implemented.
	/// Information can be left as type Integer or passed as a time value for advanced data management.
	/// </summary>
	public interface IRunStatus
	{
		/// <summary>
		/// Returns the four context values that SetParameters stored; their meaning is left to the
		/// task and the wrapped tool.
		/// </summary>
		void GetParameters(out int val1, out int val2, out int val3, out int val4);
		/// <summary>
		/// Stores four integer context values that pass from the wrapper task to the wrapped tool.
		/// </summary>
		void SetParameters(int val1, int val2, int val3, int val4);
	}
}
