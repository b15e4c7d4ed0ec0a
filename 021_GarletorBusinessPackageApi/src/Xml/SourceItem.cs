using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents a SourceItem in package which can store XliffSources and/or TargetItems based upon the type of the item
    /// </summary>
    public class SourceItem : Item
    {
        #region Private declarations
        
        /// <summary>
        /// Gets or sets the target Item.
        /// </summary>
        /// <value>The target items.</value>
        private System.Collections.Generic.List<TargetItem> _targetItems = new System.Collections.Generic.List<TargetItem>();

        /// <summary>
        /// Gets or sets the content type guid.
        /// </summary>
        /// <value>The content type guid.</value>
        private Guid _contentTypeGuid;
        #endregion Private declarations

        #region Public properties
        public System.Collections.Generic.List<TargetItem> TargetItems
        {
            get { return _targetItems; }
            set { _targetItems = value; }
        }

        /// <summary>
        /// Refers to a ContentType by Guid within the project's configuration.
        /// </summary>
        [XmlAttribute(AttributeName = "contenttypeguid")]
        public Guid ContentTypeGuid
        {
            get { return _contentTypeGuid; }
            set { _contentTypeGuid = value; }
        } 
        #endregion Public properties
    }
}
