namespace Garletor.Business.PackageApi
{
	/// <summary>
	///  Role of a file in the package.
	/// </summary>
	public enum FileRole
	{
		/// <summary>
		/// Stored in IPackageFile.Role; also passed to IPackage.AddFile for files added at root
		/// level.
		/// </summary>
		SourceFile,
		TargetFile,
		ReferenceFile,
		ResourceFile,
		Report,
		LocalTM,
		LocalTermbase
	}

}
