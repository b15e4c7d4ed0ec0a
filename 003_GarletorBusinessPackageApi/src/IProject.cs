using System;
using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IProject interface definition
	/// </summary>
	public interface IProject : IPackageObject, INonTranslatableAssets
	{
		/// <summary>
		/// Retrieve or store the person who created the project in this package.
		/// </summary>
		string CreatedBy { get; set; }
		/// <summary>
		/// Retrieve or store the date when the project was created.
		/// </summary>
		DateTime CreatedAt { get; set;}
		/// <summary>
		/// Retrieve or store the due date of the project.
		/// </summary>
		DateTime DueDate { get; set;}

		/// <summary>
		/// Retrieve or store the configuration object that is associated with this project.
		/// </summary>
		IConfiguration Configuration { get; set;}
		/// <summary>
		/// Retrieves all source items associated with the project.
		/// </summary>
		ISourceItem[] SourceItems { get; }
		/// <summary>
		/// Creates a new source item object.
		/// </summary>
		/// <param name="Name">The name of the source item object.</param>
		/// <returns>The newly created ISourceItem object.</returns>
		ISourceItem AddSourceItem(string Name);
		/// <summary>
		/// Creates a new source item object.
		/// </summary>
		/// <param name="Name">The name of the source item object.</param>
		/// <param name="fileName">The name of the file to be added to the source item.</param>
		/// <param name="Path">The path of the file to be added to the source item.</param>
		/// <returns>The newly created ISourceItem object.</returns>
		ISourceItem AddSourceItem(string Name, string fileName, string Path);
		/// <summary>
		/// Create a new source item object.
		/// </summary>
		/// <param name="Name">The name of the source item object.</param>
		/// <param name="sourceFile">The IPackageFile object to be added to the source item.</param>
		/// <returns>The newly created ISourceItem object.</returns>
		ISourceItem AddSourceItem(string Name, IPackageFile sourceFile);
	}
}
