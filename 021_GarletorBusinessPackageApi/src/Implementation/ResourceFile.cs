using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Represents a resources file e.g. a CSS or a ttf font file. Since resource file is a reference
    /// to a package file, it has an object of PackgeFile which is of type IPackageFile.
    /// When a package object is being created through the main package object, it
    /// looks for all the objects within its implementation and pass the specific
    /// object to the relevant constructor along with the parent object.
    /// </summary>
    public class ResourceFile : PackageObject,  IResourceFile
    {
        #region Private declarations
        Package _package;
        Xml.ResourceFile _xmlResourceFile;
        #endregion Private declarations

        #region Constructor
        internal ResourceFile(Package package, Xml.ResourceFile xmlResourceFile) : base(package, xmlResourceFile)
        {
            _package = package;
            _xmlResourceFile = xmlResourceFile; 
        }
        #endregion Constructor

        #region IResourceFile members
        /// <summary>
        /// The enum is stored by name. If the stored text is null or not a ResourceType name,
        /// Enum.Parse throws when the getter is read.
        /// </summary>
        public ResourceType Type
        {
            get { return (ResourceType) System.Enum.Parse(typeof(ResourceType), _xmlResourceFile.Type); }
            set
            {
                _xmlResourceFile.Type = value.ToString();
            }
        }

        /// <summary>
        /// Looked up by Guid on each read, not cached. Returns null when no package file has this
        /// Guid, for example once that file has been removed.
        /// </summary>
        public IPackageFile PackageFile
        {
            get
            {
                foreach (PackageFile packageFile in Package.Files)
                {
                    if (packageFile.Guid.CompareTo(_xmlResourceFile.FileGuid) == 0)
                    {
                        return packageFile;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Only the ISO code is stored, so each read builds a new Language from it.
        /// </summary>
        public Language LangInfo
        {
            get { return new Language(_xmlResourceFile.Language); }
            set { _xmlResourceFile.Language = value.IsoCode; }
        }
        #endregion IResourceFile members
    }
}
