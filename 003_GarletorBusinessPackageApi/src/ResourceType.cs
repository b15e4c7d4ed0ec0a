namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// ResourceType enumeration
	/// </summary>
	public enum ResourceType
	{
		/// <summary>
		/// Lower-case member names appear exactly like this wherever the enum name is turned to
		/// text.
		/// </summary>
		filterSettings,
		reportTemplate,
		other
	}
}
