using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
    /// <summary>
    /// Represents details about an organization in package
    /// </summary>
    public class Organization : PackageObject
    {
        #region Private declarations
        /// <summary>
        /// List holding all the projects.
        /// </summary>
        private List<Project> _projects = new List<Project>();

        /// <summary>
        /// List holding all the configurations.
        /// </summary>
        private List<Configuration> _configurations = new List<Configuration>();

        /// <summary>
        /// Gets or sets the not translatable assets.
        /// </summary>
        /// <value>The not translatable assets.</value>
        private NonTranslatableAssets _nonTranslatableAssets = new NonTranslatableAssets();
        #endregion Private declarations

        #region Public properties
        /// <summary>
        /// Unlike Package lists, null entries are allowed here and are written as nil elements.
        /// Loading code then receives null items.
        /// </summary>
        [XmlArrayItem(IsNullable = true)]
        public List<Project> Projects
        {
            get { return _projects; }
            set { _projects = value; }
        }

        [XmlArrayItem(IsNullable = true)]
        public List<Configuration> Configurations
        {
            get { return _configurations; }
            set { _configurations = value; }
        }

        /// <summary>
        /// Gets or sets the not translatable assets.
        /// </summary>
        /// <value>The not translatable assets.</value>
        [XmlElement(ElementName = "NonTranslatableAssets")]
        public NonTranslatableAssets NonTranslatableAssets
        {
            get { return _nonTranslatableAssets; }
            set { _nonTranslatableAssets = value; }
        }
        #endregion Public properties
    }
}
