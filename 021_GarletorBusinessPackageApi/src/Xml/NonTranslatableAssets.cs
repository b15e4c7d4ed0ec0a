using System.Xml.Serialization;
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents an instance of NonTranslatableAssets in package which shall contain all the relevant reference files, reprots, tms, termbases & resource files
    /// </summary>
    public class NonTranslatableAssets
    {
        #region Private declarations
        /// <summary>
        /// Gets or sets the reference file.
        /// </summary>
        /// <value>The reference file.</value>
        private List<LocalFile> _referenceFiles = new List<LocalFile>();

        /// <summary>
        /// Gets or sets the reports.
        /// </summary>
        /// <value>The reports.</value>
        private List<LocalFile> _reportFiles = new List<LocalFile>();

        /// <summary>
        /// Gets or sets the resource file.
        /// </summary>
        /// <value>The resource file.</value>
        private List<ResourceFile> _resourceFiles = new List<ResourceFile>();

        /// <summary>
        /// Gets or sets the TMS.
        /// </summary>
        /// <value>The TMS.</value>
        private TMs _TMs = new TMs();

        /// <summary>
        /// Gets or sets the termbases.
        /// </summary>
        /// <value>The termbases.</value>
        private Termbases _Termbases = new Termbases();
        #endregion Private declarations

        #region Public properties
        /// <summary>
        /// With XmlElement on a list, each entry is written as a repeated "ReferenceFiles" element
        /// with no wrapping element.
        /// </summary>
        [XmlElement(ElementName = "ReferenceFiles")]
        public List<LocalFile> ReferenceFiles
        {
            get { return _referenceFiles; }
            set { _referenceFiles = value; }
        }
        
        /// <summary>
        /// Reports reuse LocalFile, so they point to Package.Files by FileGuid just like reference
        /// files.
        /// </summary>
        [XmlElement(ElementName = "ReportFiles")]
        public List<LocalFile> ReportFiles
        {
            get { return _reportFiles; }
            set { _reportFiles = value; }
        }

        [XmlElement(ElementName = "ResourceFiles")]
        public List<ResourceFile> ResourceFiles
        {
            get { return _resourceFiles; }
            set { _resourceFiles = value; }
        }

        /// <summary>
        /// The node is created here, so its local and remote lists are never null for a new
        /// package.
        /// </summary>
        [XmlElement(ElementName = "TMs")]
        public TMs TMs
        {
            get { return _TMs; }
            set { _TMs = value; }
        }

        [XmlElement(ElementName="Termbases")]
        public Termbases Termbases
        {
            get { return _Termbases; }
            set { _Termbases = value; }
        } 
        #endregion Public properties
    }
}
