using System;
using System.IO;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	///  IPackageFile Interface definition.
	/// </summary>
	public interface IPackageFile : IPackageObject
	{
		/// <summary>
		///  The role of the IPackageFile.
		/// </summary>
		FileRole Role { get; set; }
		/// <summary>
		/// The mime type of the file. This may be useful when
		/// displaying the file or performing conversions.
		/// </summary>
		string MimeType { get; set; }
		/// <summary>
		/// The source relative path inside the package(s)
		/// </summary>
		string Path { get; set; }
		/// <summary>
		/// The name of the file without the relative path.
		/// </summary>
		string FileName { get; set; }
		/// <summary>
		/// The checksum of the file.
		/// </summary>
		long Checksum { get; }
		/// <summary>
		/// The size of the file in bytes.
		/// </summary>
		long Size { get; }
		/// <summary>
		/// The type of package. (file, project, etc.)
		/// </summary>
		string Type { get; set; }
		/// <summary>
		/// The last modified date using standard XML date time format.
		/// </summary>
		DateTime LastModifiedAt { get; set; }
		/// <summary>
		/// The person who created the file
		/// </summary>
		string CreatedBy { get; set; }
		/// <summary>
		/// The File creation date in XML format.
		/// </summary>
		DateTime CreatedAt { get; set; }
		/// <summary>
		/// The Package version number.
		/// </summary>
		string VersionNumber { get; set; }

		/// <summary>
		/// Return a read stream for the file. Note that this stream
		/// must be explicitely closed by the caller.
		/// Failure to close this stream will leave the main package opened with a lock.
		/// </summary>
		Stream GetFileStream();

		/// <summary>
		/// Save the package file as an external file
		/// </summary>
		/// <param name="absolutePath">The absolute path where the file should be stored on disk.</param>
		void SaveAs (string absolutePath);
	}
}
