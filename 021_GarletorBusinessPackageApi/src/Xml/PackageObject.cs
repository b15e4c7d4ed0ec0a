using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represent details about a package object e.g. an organization or configuration.
    /// </summary>
    public class PackageObject
    {
        #region Private declarations

        /// <summary>
        /// The Guid is the key that other nodes use to refer to this one, e.g.
        /// Project.ConfigurationGuid and FileGuid. It must stay unique and must not change after
        /// other nodes point to it.
        /// </summary>
        private Guid _guid;

        /// <summary>
        /// Gets or sets the external id.
        /// </summary>
        /// <value>The external id.</value>
        private string _externalId;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        private string _name;

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        private string _description;

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>The settings.</value>
        
        private List<Setting> _settings = new List<Setting>();
        #endregion Private declarations

        #region Public properties
        /// <summary>
        /// Written as attributes. A null string attribute is left out of the XML.
        /// </summary>
        [XmlAttribute(AttributeName = "guid")]
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// Gets or sets the external id.
        /// </summary>
        /// <value>The external id.</value>
        [XmlAttribute(AttributeName = "externalID")]
        public string ExternalId
        {
            get { return _externalId; }
            set { _externalId = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlAttribute(AttributeName = "name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [XmlAttribute(AttributeName = "description")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>The settings.</value>
        public List<Setting> Settings
        {
            get { return _settings; }
            set { _settings = value; }
        } 
        #endregion Public properties
    }
}
