using System;
using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// INonTranslatableResources interface definition.
	/// </summary>
	public interface INonTranslatableAssets
	{
		/// <summary>
		/// Returns an array of reference files associated with this INonTranslatableResources
		/// </summary>
		IReferenceFile[] ReferenceFiles {get;}
		/// <summary>
		/// Returns an array of IReport associated with this INonTranslatableResources
		/// </summary>
		IReport[] Reports {get;}
		/// <summary>
		/// Returns an array of ITM associated with this INonTranslatableResources
		/// </summary>
		ITM[] TranslationMemories {get;}
		/// <summary>
		/// Returns an array of ITermbase associated with this INonTranslatableResources
		/// </summary>
		ITermbase[] Termbases {get;}
		/// <summary>
		/// Returns an array of resources files associated with this INonTranslatableResources
		/// </summary>
		IResourceFile[] ResourceFiles {get;}


		/// <summary>
		///  Adds a reference file given the path and name.
		/// </summary>
		/// <param name="fileName">The full path or new <strong>relative</strong> path and filename.
		/// When the path is relative, use the path parameter to specify the absolute path of the file to be added.
		/// </param>
		/// <returns>The newly created file object.</returns>
		IReferenceFile AddReferenceFile(string fileName);
		/// <summary>
		///  Adds a reference file given a TMPackageFile
		/// </summary>
		/// <param name="packageFile">A typed IPackageFile instance.</param>
		/// <returns>The newly created file object.</returns>
		IReferenceFile AddReferenceFile(IPackageFile packageFile);
		/// <summary>
		/// Adds a report given the path and name.
		/// </summary>
		/// <param name="fileName">The full path or new <strong>relative</strong> path and filename.
		/// When the path is relative, use the path parameter to specify the absolute path of the file to be added.
		/// </param>
		/// <returns>The newly created file object.</returns>
		IReport AddReport(string fileName);
		/// <summary>
		/// Adds a report given a IPackageFile.
		/// </summary>
		/// <param name="packageFile">A typed IPackageFile instance.</param>
		/// <returns>The newly created file object.</returns>
		IReport AddReport(IPackageFile packageFile);
		/// <summary>
		///  Adds a local Translation Memory given the full path of the file(s) to be included.
		/// </summary>
		/// <param name="tmName">The name of the TM to be created.</param>
		/// <param name="fileName">Full path of the file(s) to be included.</param>
		/// <returns>The newly created Translation Memory object.</returns>
		ILocalTM AddLocalTM(string tmName, string[] fileName);
		/// <summary>
		/// Adds a local Translation Memory given a typed array of IPackageFile objects.
		/// Implement function overloading.
		/// </summary>
		/// <param name="tmName">The name of the TM to be added.</param>
		/// <param name="packageFile">The array of typed TMPackageFile instances.</param>
		/// <returns>The newly created ILocalTM object.</returns>
		ILocalTM AddLocalTM(string tmName, IPackageFile[] packageFile);
		/// <summary>
		/// Adds a remote Translation Memory associated with this configuration.
		/// </summary>
		/// <param name="tmName">The name of the TM to be added.</param>
		/// <param name="defaultConnectionName">The logical name of the connection.</param>
		/// <param name="defaultConnectionUrl">The URL where the connection resides of the remote TM to be added.</param>
		/// <returns>The newly created IRemoteTM object.</returns>
		IRemoteTM AddRemoteTM(string tmName, string defaultConnectionName, Uri defaultConnectionUrl);
		/// <summary>
		/// Adds a local Termbase associated with this configuration.
		/// </summary>
		/// <param name="termbaseName">The name of the Termbase to be added.</param>
		/// <param name="fileName">The array of full paths of file(s) to be included with the local TB.</param>
		/// <returns>The newly created ILocalTermbase instance.</returns>
		ILocalTermbase AddLocalTermbase(string termbaseName, string[] fileName);
		/// <summary>
		/// Adds a local Termbase associated with this configuration.
		/// </summary>
		/// <param name="termbaseName">The name of the TB to be added.</param>
		/// <param name="packageFile">An array of typed IPackageFile objects.</param>
		/// <returns>The newly created ILocalTermbase instance.</returns>
		ILocalTermbase AddLocalTermbase(string termbaseName, IPackageFile[] packageFile);
		/// <summary>
		/// Adds a remote Termbase associated with this INonTranslatableResources
		/// </summary>
		/// <param name="termbaseName">The name of the TB to be added.</param>
		/// <param name="defaultConnectionName">The logical name of the connection.</param>
		/// <param name="defaultConnectionUrl">The URL where the connection resides of the remote TB to be added.</param>
		/// <returns>The newly created IRemoteTermbase object.</returns>
		IRemoteTermbase AddRemoteTermbase(string termbaseName, string defaultConnectionName, Uri defaultConnectionUrl);
		/// <summary>
		/// Adds a resource file given the file name and path.
		/// </summary>
		/// <param name="fileName">The full path or new <strong>relative</strong> path and filename.
		/// When the path is relative, use the path parameter to specify the absolute path of the file to be added.
		/// </param>
		/// <returns>The newly created IResourceFile object.</returns>
		IResourceFile AddResourceFile(string fileName);
		/// <summary>
		/// Adds a resource file given a IPackageFile instance.
		/// </summary>
		/// <param name="packageFile">Typed IPackageFile instance.</param>
		/// <returns>The newly created IResourceFile object.</returns>
		IResourceFile AddResourceFile(IPackageFile packageFile);
	}
}
