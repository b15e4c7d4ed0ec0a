using System;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Refers to a Package.Files entry by Guid. With no attributes, FileGuid is written as a child
    /// element.
    /// </summary>
    public class FileRef
    {
        #region Private declarations
        /// <summary>
        /// Gets or sets the file GUID. File Guid is a reference to Guid of the file defined
        /// in Package.Files
        /// </summary>
        /// <value>The file GUID.</value>
        private Guid _fileGuid;
        #endregion Private declarations

        #region Public properties
        public Guid FileGuid 
        {
            get { return _fileGuid; }
            set { _fileGuid = value; }
        } 
        #endregion Public properties
    }
}
