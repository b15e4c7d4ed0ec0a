/*
 * Exposes the files of a local translation memory by turning the Guid references in its serialized
 * record into package file objects. Language pairs come from the TM base class.
 */
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Summary description for LocalTM.
    /// </summary>
    public class LocalTM : TM, ILocalTM
    {
        #region private
        private Package _package;
        private Xml.LocalTM _localTMXml;
        #endregion

        internal LocalTM(Package package, Xml.LocalTM localTMXml) : base(package, localTMXml)
        {
            _package = package;
            _localTMXml = localTMXml;
        }

        #region ILocalTM

        /// <summary>
        /// Package files referenced by the local TM; files not found in the package are skipped.
        /// </summary>
        public IPackageFile[] PackageFile
        {
            get
            {
                List<PackageFile> packageFiles = new List<PackageFile>();
                // For each stored reference, every package file is compared by Guid. A reference
                // that matches two files yields both, and a reference that matches none adds
                // nothing.
                foreach(Xml.FileRef fileRef in _localTMXml.LocalTMFiles)
                { 
                    foreach (IPackageFile packageFileTemp in _package.Files)
                    {
                        // The cast requires every entry of Package.Files to be a PackageFile; any
                        // other IPackageFile implementation throws InvalidCastException.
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
