using System;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IPackage interface definition
	/// </summary>
	public interface IPackage 
	{

		/// <summary>
		/// Retrieves a Guid value associated with this package.
		/// </summary>
		Guid Guid { get; }
		/// <summary>
		/// Retrieves a date time value defining the date &amp; time when the package was created.
		/// </summary>
		DateTime CreationDate { get; }
		/// <summary>
		/// Retrieve the version of the package.
		/// </summary>
		string PackageVersion { get; }
		/// <summary>
		/// Retrieve or store the creator of the package.
		/// </summary>
		string CreatedBy { get; set; }
		/// <summary>
		/// Retrieve or store the tool name that created the package.
		/// </summary>
		string CreationTool { get; set; }
		/// <summary>
		/// Retrieve or store the version of the tool that created the package.
		/// </summary>
		string CreationToolVersion { get; set; }
		/// <summary>
		/// Retrieve the name of the instance object. (a project, a reference collection, etc.).
		/// </summary>
		string InstanceName { get; set; }
		/// <summary>
		/// Retrieve or store the date and time that the package will expire.
		/// </summary>
		DateTime ExpiryDate { get; set; }
		/// <summary>
		/// Retrieve or store the comment associated with this package.
		/// </summary>
		string Comment { get; set; }
		/// <summary>
		/// Returns all files stored inside the package at the root level.
		/// </summary>
		IPackageFile[] Files { get; }
		/// <summary>
		/// Retrieve or store the type of package.
		/// </summary>
		/// <see>PackageType enum type.</see>
		PackageType PackageType { get; set; }

		/// <summary>
		/// Retrieve an array of the organizational objects associated with this package.
		/// </summary>
		IOrganization[] Organizations { get; }

		/// <summary>
		/// Saves the package to disk. 
		/// If the file name is not specified, the name of the original input file will be used for overwrite.
		/// </summary>
		/// <param name="packageFilename">The name of the new file in which to write the data.
		/// If a fully-qualified path is not specified, the package will be saved in the current working directory.</param>
		void Save(string packageFilename);
		/// <summary>
		/// Loads the file and parses the contents. 
		/// Note: the file you are attempting to load should be physically located on disk.
		/// </summary>
		/// <param name="filename">The full path of the file to be loaded.</param>
		void Load(string filename);
		/// <summary>
		/// Closes the package. Any accesses to the disk resources are closed cleanly.
		/// </summary>
		void Close();
		/// <summary>
		/// Adds a logical file object to the package for storage at the root level.
		/// </summary>
		/// <param name="filename">The full path or new <strong>relative</strong> path and filename.
		/// When the path is relative, use the path parameter to specify the absolute path of the file to be added.
		/// </param>
		/// <param name="path">The catalog of external files, used as a prefix when storing the file in
		/// the package. Forward slashes can be used to create nested catalogs.
		/// </param>
		/// <param name="fileRole">Specifies the role of the file you are adding.</param>
		/// <returns>The newly created IPackageFile object instance.</returns>
		IPackageFile AddFile(string filename, string path, FileRole fileRole);
		/// <summary>
		/// Adds an organization object to the package.
		/// </summary>
		/// <param name="name">The name of the organization.</param>
		/// <returns>The newly created IOrganization object.</returns>
		IOrganization AddOrganization(string name);
        
	    /// <summary>
	    /// Extract the content of the package to a destination folder.
	    /// </summary>
	    /// <param name="DestinationFolder">Extraction folder.</param>
	    void ExtractPackage(string DestinationFolder);

    }
}
