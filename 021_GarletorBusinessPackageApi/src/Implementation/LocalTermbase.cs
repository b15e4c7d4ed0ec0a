/*
 * Exposes the files of a local termbase by turning the Guid references in its serialized record
 * into package file objects. Index mappings and connections come from the Termbase base class.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Summary description for LocalTermbase.
    /// </summary>
    public class LocalTermbase : Termbase, ILocalTermbase
    {
        #region private
        private Package _package;
        private Xml.LocalTermbase _localTermbaseXml;
        #endregion

        internal LocalTermbase(Package package, Xml.LocalTermbase localTermbaseXml)
            : base(package, localTermbaseXml)
        {
            _package = package;
            _localTermbaseXml = localTermbaseXml;
        }

        #region ILocalTermbase

        /// <summary>
        /// Package files referenced by the local termbase; files not found in the package are skipped.
        /// </summary>
        public IPackageFile[] PackageFile
        {
            get
            {
                List<PackageFile> packageFiles = new List<PackageFile>();
                // Results follow the order of the stored references. An empty reference list gives
                // an empty array, not null.
                foreach (Xml.FileRef fileRef in _localTermbaseXml.LocalTermbaseFiles)
                {
                    foreach (IPackageFile packageFileTemp in _package.Files)
                    {
                        // The cast requires every entry of Package.Files to be a PackageFile; any
                        // other implementation throws.
                        PackageFile packageFile = (PackageFile)packageFileTemp;
                        if (packageFile.Guid.CompareTo(fileRef.FileGuid) == 0)
                        {
                            packageFiles.Add(packageFile);
                        }
                    }
                }
                return packageFiles.ToArray();
            }
        }
        #endregion
    }
}
