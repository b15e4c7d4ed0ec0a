namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IContentType is an interface definition.
	/// Content type defines the type of content and the file type used within a configuration.
	/// Content is linked with a specific configuration, and files within the configuration of a project
	/// share the same content type.
	/// </summary>
	public interface IContentType : IPackageObject
	{
		/// <summary>
		/// Retrieve or store the filter name.
		/// </summary>
		string FilterName {get;set;}
		/// <summary>
		/// Retrieve or store the filter settings file.
		/// </summary>
		IPackageFile FilterSettingsFile {get;set;}
	}
}
