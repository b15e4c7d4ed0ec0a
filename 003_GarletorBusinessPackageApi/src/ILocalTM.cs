using System;
using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// ILocalTM interface definition.
	/// Represents a Translation Memory that is local to the physical structure of this package.
	/// For the location of the translation memory reside, a package uses the concept of defining a relative path.
	/// </summary>
	public interface ILocalTM : ITM, IPackageObject
	{
		/// <summary>
		/// Retrieve an array of IPackageFile objects associated with this TM.
		/// </summary>
		IPackageFile[] PackageFile { get; }
	}
}
