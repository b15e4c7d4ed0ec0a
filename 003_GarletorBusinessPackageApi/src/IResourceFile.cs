using System;
using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IResourceFile interface definition.
	/// </summary>
	public interface IResourceFile : IPackageObject
	{
		/// <summary>
		/// Returns the resource type.
		/// </summary>
		/// <see cref="ResourceType">The ResourceType enumeration</see>
		ResourceType Type {get;set;}

		/// <summary>
		/// Returns the package file associated with the resource file.
		/// </summary>
		IPackageFile PackageFile {get;}

		/// <summary>
		/// Sets or returns the language information associated with the resource file.
		/// </summary>
		Language LangInfo {get;set;}
	}
}
