using System.Xml;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents a setting in package
    /// </summary>
    public class Setting
    {
        #region Private declarations
        /// <summary>
        /// Gets or sets the name of the setting.
        /// </summary>
        /// <value>The name of the setting.</value>

        private string _settingName;
        
        /// <summary>
        /// Stores settings that are not stored by default. e.g. Maximum number of repetition is
        /// a file type setting one can add
        /// </summary>
        /// <value>The custom setting.</value>
        private XmlElement _customSetting;
        #endregion Private declarations

        #region Public properties
        /// <summary>
        /// Name of the setting, written as an attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "name")]
        public string SettingName
        {
            get { return _settingName; }
            set { _settingName = value; }
        }

        /// <summary>
        /// Stores settings that are not stored by default. e.g. Maximum number of repetition is
        /// a file type setting one can add
        /// </summary>
        /// <value>The custom setting.</value>
        public XmlElement CustomSetting
        {
            get { return _customSetting; }
            set { _customSetting = value; }
        }
        #endregion Public properties
    }
}
