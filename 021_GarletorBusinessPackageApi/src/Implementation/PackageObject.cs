using System;
using System.Collections.Generic;
using System.Xml;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Base of every object in a package: wraps its XML node, so the properties and custom settings
    /// read and write the node that is saved.
    /// </summary>
    public class PackageObject : IPackageObject
    {
        #region private
        private Package _packageOwner;
        private Xml.PackageObject _packageObjectXml;
        #endregion

        /// <summary>
        /// The owning package gives every object access to the package's factory.
        /// </summary>
        internal PackageObject(Package package, Xml.PackageObject packageObjectXml)
        {
            _packageOwner = package;
            _packageObjectXml = packageObjectXml;
        }

        #region Internal members
        internal Package Package
        {
            get { return _packageOwner; }
        }

        internal Factory Factory
        {
            get { return _packageOwner.Factory; }
        }
        #endregion

        #region IPackageObject Members
        /// <summary>
        /// Read-only. The Guid is set when the node is created or loaded.
        /// </summary>
        public Guid Guid
        {
            get { return _packageObjectXml.Guid; }
        }

        public string ExternalId
        {
            get { return _packageObjectXml.ExternalId; }
            set { _packageObjectXml.ExternalId = value; }
        }

        public string Name
        {
            get { return _packageObjectXml.Name; }
            set { _packageObjectXml.Name = value; }
        }

        public string Description
        {
            get { return _packageObjectXml.Description; }
            set { _packageObjectXml.Description = value; }
        }

        /// <summary>
        /// Returns null when no setting has that name.
        /// </summary>
        public XmlElement GetCustomSetting(string settingName)
        {
            Xml.Setting setting = FindSetting(settingName);
            return setting == null ? null : setting.CustomSetting;
        }

        public string[] GetCustomSettingNames()
        {
            List<string> names = new List<string>();
            foreach (Xml.Setting setting in _packageObjectXml.Settings)
            {
                // Names come back in stored order. SetCustomSetting replaces a setting with the
                // same name, so it never adds a duplicate.
                names.Add(setting.SettingName);
            }
            return names.ToArray();
        }

        /// <summary>
        /// Replaces the setting of that name, or adds it.
        /// </summary>
        public void SetCustomSetting(string settingName, XmlElement customSetting)
        {
            Xml.Setting setting = FindSetting(settingName);
            if (setting == null)
            {
                setting = new Xml.Setting();
                setting.SettingName = settingName;
                _packageObjectXml.Settings.Add(setting);
            }
            // A null element still leaves the setting in place, so its name is still listed.
            setting.CustomSetting = customSetting;
        }
        #endregion

        private Xml.Setting FindSetting(string settingName)
        {
            foreach (Xml.Setting setting in _packageObjectXml.Settings)
            {
                // The comparison is ordinal and case-sensitive. The first match wins.
                if (setting.SettingName == settingName)
                {
                    return setting;
                }
            }
            return null;
        }
    }
}
