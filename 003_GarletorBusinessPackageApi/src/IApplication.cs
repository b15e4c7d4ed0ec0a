namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IApplication interface definition:
	/// Represents a logical application entity
	/// </summary>
	public interface IApplication
	{
		/// <summary>
		/// Create a new package.
		/// </summary>
		/// <returns>The newly created package object</returns>
		IPackage CreatePackage();
		/// <summary>
		/// Open an existing package.
		/// </summary>
		/// <param name="filename">The full path of the package filename.</param>
		/// <returns>The opened package object</returns>
		IPackage OpenPackage(string filename);
	}
}
