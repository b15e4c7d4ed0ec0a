using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// ISourceItem interface definition.
	/// An organizational object that group the elements that need to be translated.
	/// A project object contains an array of source items and organizes the data to be translated.
	/// </summary>
	public interface ISourceItem : IItem, IPackageObject
	{
		/// <summary>
		/// Retrieves all target items associated with the source item.
		/// </summary>
		ITargetItem[] TargetItems { get; }
		/// <summary>
		/// Gets or sets the content type associated with the source item.
		/// </summary>
		IContentType ContentType { get; set; }

		/// <summary>
		/// Creates a new target item object.
		/// </summary>
		/// <param name="Name">The name of the target item to be added.</param>
		/// <param name="fileName">The new name of the file to be added to the target item.</param>
		/// <param name="Path">The relative path name to be used when storing the file inside the package. Forward slashes can be used to create nested catalogs.</param>
		/// <returns>The newly created target item object.</returns>
		ITargetItem AddTargetItem(string Name, string fileName, string Path);
		/// <summary>
		/// Creates a new target item object.
		/// </summary>
		/// <param name="Name">The name of the target item to be added.</param>
		/// <param name="targetFile">A target file package object to be associated with the target item.</param>
		/// <returns>The newly created target item object.</returns>
		ITargetItem AddTargetItem(string Name, IPackageFile targetFile);
	}
}
