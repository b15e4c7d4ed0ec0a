using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IReferenceFile interface definition.
	/// </summary>
	public interface IReferenceFile : IPackageObject
	{
		/// <summary>
		/// Retrieve the package file associated with the reference file.
		/// </summary>
		IPackageFile PackageFile {get;}
		/// <summary>
		/// Retrieves or store the language information of the reference file.
		/// </summary>
		Language LangInfo {get;set;}
	}
}
