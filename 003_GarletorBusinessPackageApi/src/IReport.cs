namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IReport Interface definition.
	/// </summary>
	public interface IReport : IPackageObject
	{
		/// <summary>
		/// Retrieves the package file object associated with the report.
		/// </summary>
		IPackageFile PackageFile {get;}
		/// <summary>
		/// Retrieves or sets the language information associated with the report
		/// </summary>
		Garletor.Core.Globalization.Language LangInfo {get;set;}
	}
}
