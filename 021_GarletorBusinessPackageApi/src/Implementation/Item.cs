using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Summary description for Item.
    /// </summary>
    public class Item : PackageObject, IItem
    {
        #region private
        private Package _package;
        private Xml.Item _itemXml;
        #endregion

        internal Item(Package package, Xml.Item itemXml) : base(package, itemXml)
        {           
            // Reads the Package property that the base class set, rather than the parameter.
            _package = Package;
            _itemXml = itemXml;
        }

        #region IItem

        /// <summary>
        /// Adds a file as an item.
        /// </summary>
        public IPackageFile AddFile(string fileName, string Path)
        {
            // The file is registered with the SourceFile role whether the item is a source item or a
            // target item.
            IPackageFile packageFile = _package.AddFile(fileName, Path, FileRole.SourceFile);
            return AddFile(packageFile);
        }

        /// <summary>
        /// Only a Guid reference is added. The file is not checked against the package, and adding
        /// it twice creates a duplicate reference.
        /// </summary>
        public IPackageFile AddFile(IPackageFile packageFile)
        {
            Xml.FileRef itemFile = new Xml.FileRef();
            itemFile.FileGuid = packageFile.Guid;
            _itemXml.Files.Add(itemFile);
            return packageFile;
        }

        public Garletor.Core.Globalization.Language Language
        {
            get
            {
                // Returns a new Language on each read. Assign the property to change the stored
                // IsoCode.
                return new Garletor.Core.Globalization.Language(_itemXml.Language);
            }
            set
            {
                _itemXml.Language = value.IsoCode;
            }
        }

        /// <summary>
        /// Package files referenced by the item; files not found in the package are skipped.
        /// </summary>
        public IPackageFile[] Files
        {
            get
            {
                // Unmatched references are skipped, and each reference is checked against every
                // package file.
                List<PackageFile> packageFiles = new List<PackageFile>();
                foreach(Xml.FileRef fileRef in _itemXml.Files)
                {
                    foreach(IPackageFile packageFileTemp in _package.Files)
                    {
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
