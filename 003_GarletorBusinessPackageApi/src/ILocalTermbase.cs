using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// ILocalTermbase interface definition.
	/// </summary>
	public interface ILocalTermbase : ITermbase, IPackageObject
	{
		/// <summary>
		/// Retrieve an array of IPackageFile objects associated with this Termbase.
		/// </summary>
		IPackageFile[] PackageFile {get;}
	}
}
