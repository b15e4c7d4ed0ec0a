namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IApplicationFactory interface definition:
	/// Creates application objects of a Package API implementation.
	/// </summary>
	public interface IApplicationFactory
	{
		/// <summary>
		/// Create an application object.
		/// </summary>
		/// <returns>The newly created application object.</returns>
		IApplication CreateApplication();
	}
}
