using System;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents details about project items e.g. organization, configuration, languagepairs, contenttypes
    /// </summary>
    public class Project : PackageObject
    {
        #region Private declarations
        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>The created by.</value>
        private string _createdBy;

        /// <summary>
        /// Gets or sets the created at date.
        /// </summary>
        /// <value>The created at.</value>
        private DateTime _createdAt;

        /// <summary>
        /// Gets or sets the due date.
        /// </summary>
        /// <value>The due date.</value>
        private DateTime _dueDate;

        /// <summary>
        /// Holds source items
        /// </summary>
        /// <value>The source items.</value>
        private System.Collections.Generic.List<SourceItem> _soureceItems = new System.Collections.Generic.List<SourceItem>();

        /// <summary>
        /// Gets or sets the not translatable assets.
        /// </summary>
        /// <value>The not translatable assets.</value>
        private NonTranslatableAssets _nonTranslatableAssets = new NonTranslatableAssets();

        /// <summary>
        /// Gets or sets the configuration GUID.
        /// </summary>
        /// <value>The configuration GUID.</value>
        private Guid _configurationGuid;
        #endregion Private declarations

        #region Public properties
        /// <summary>
        /// Attribute names are lower case; changing them would break reading existing packages.
        /// </summary>
        [XmlAttribute(AttributeName = "createdby")]
        public string CreatedBy
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }

        /// <summary>
        /// Value type attribute, always written; an unset date gives DateTime.MinValue.
        /// </summary>
        [XmlAttribute(AttributeName = "createdat")]
        public DateTime CreatedAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }

        [XmlAttribute(AttributeName = "duedate")]
        public DateTime DueDate
        {
            get { return _dueDate; }
            set { _dueDate = value; }
        }

        [XmlArrayItem(IsNullable=false)]
        public System.Collections.Generic.List<SourceItem> SourceItems
        {
            get { return _soureceItems; }
            set { _soureceItems = value; }
        }

        [XmlElement(ElementName = "NonTranslatableAssets")]
        public NonTranslatableAssets NonTranslatableAssets
        {
            get { return _nonTranslatableAssets; }
            set { _nonTranslatableAssets = value; }
        }

        /// <summary>
        /// Links the project to a Configuration in the same organization by that configuration's
        /// Guid. An empty Guid means no link was set.
        /// </summary>
        [XmlAttribute(AttributeName="configurationguid")]
        public Guid ConfigurationGuid
        {
            get { return _configurationGuid; }
            set { _configurationGuid = value; }
        }
        #endregion Public properties
    }
}
