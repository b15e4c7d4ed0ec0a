using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IItem interface : an item is an organizational concept.
	/// You can keep track of associated files, a language for the item.
	/// </summary>
	public interface IItem : IPackageObject
	{
		/// <summary>
		/// Retrieve or store the language for the item
		/// </summary>
		/// <see cref="Garletor.Core.Globalization.Language">Language type</see>
		Language Language {get;set;}
		/// <summary>
		/// Retrieve the array of files associated with the item.
		/// </summary>
		IPackageFile[] Files {get;}
		/// <summary>
		/// Add a new file associated with the item.
		/// </summary>
		/// <param name="fileName">The full path or new <strong>relative</strong> path and filename.
		/// When the path is relative, use the path parameter to specify the absolute path of the file to be added.
		/// </param>
		/// <param name="Path">The catalog of external files, used as a prefix when storing the file in
		/// the package. Forward slashes can be used to create nested catalogs.
		/// </param>
		/// <returns>The newly created file object.</returns>
		IPackageFile AddFile(string fileName, string Path);
		/// <summary>
		/// Add a new file associated with the item.
		/// </summary>
		/// <param name="packageFile">The package file object.</param>
		/// <returns>The newly created file object.</returns>
		IPackageFile AddFile(IPackageFile packageFile);
	}
}
