using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents files that will be translated eg. a SDLXLIFF, a HTML or a DOCX
    /// </summary>
    public class TranslatableFiles : PackageObject
    {
        #region Private declarations
        /// <summary>
        /// Gets or sets the source file.
        /// </summary>
        /// <value>The source file.</value>
        private List<SourceItem> _sourceItem = new List<SourceItem>();
        #endregion Public declarations

        /// <summary>
        /// Each source item is written and read as a repeated "SourceItem" element.
        /// </summary>
        [XmlElement(ElementName="SourceItem")]
        public List<SourceItem> SourceItem 
        {
            get { return _sourceItem; }
            set { _sourceItem = value; }
        }
    }
}
