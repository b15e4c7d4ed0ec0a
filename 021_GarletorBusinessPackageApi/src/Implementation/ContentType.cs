/*
 * Wraps one serialized content type record. Its filter name and its filter-settings file are read
 * and written directly on that record. The settings file is stored only as a Guid, which is
 * resolved against the package's file list on every read.
 */
using System;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Implementation of IContentType interface.
    /// </summary>
    public class ContentType : PackageObject, IContentType
    {
        #region private
        private Xml.ContentType _contentTypeXml;
        private Package _package;
        #endregion

        internal ContentType(Package package, 
            Xml.ContentType contentTypeXml) : base (package, contentTypeXml) 
        {
            _package = package;
            _contentTypeXml = contentTypeXml;
        }

        #region IContentType Members
        public string FilterName
        {
            get
            {
                return _contentTypeXml.FilterName;
            }
            set
            {
                _contentTypeXml.FilterName = value;
            }
        }

        public IPackageFile FilterSettingsFile
        {
            get
            {
                // Every package file is compared with the stored Guid and there is no break. If
                // several files share the Guid, the last one wins; if none matches, null is
                // returned.
                Guid packageFileGuid = _contentTypeXml.FilterSettingsFile.FileGuid;    
                PackageFile packageFile = null;
                PackageFile packageFileConvert;
                foreach( IPackageFile packageFileTemp in Package.Files)
                {
                    packageFileConvert = (PackageFile)packageFileTemp;
                    if (packageFileConvert.Guid.CompareTo(packageFileGuid) == 0)
                    {
                        packageFile = packageFileConvert;
                    }
                }
                return packageFile;
            }
            set
            {
                // Only the file's Guid is recorded here; the file itself is not added to the
                // package. A null value throws.
                _contentTypeXml.FilterSettingsFile.FileGuid = value.Guid;
            }
        }

        internal Xml.ContentType ContentTypeXml
        {
            get
            {
                return _contentTypeXml;
            }
        }
        #endregion
    }
}
