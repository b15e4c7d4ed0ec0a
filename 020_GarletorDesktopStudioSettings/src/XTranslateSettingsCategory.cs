/*
 * Registers the XTranslate settings as a settings category, named from a localized resource string
 * and paired with XTranslateSettingsControl as its editor.
 */
using System.Text;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
    public class XTranslateSettingsCategory : SettingsCategory
    {
        public XTranslateSettingsCategory()
            : base(ResourceHelper.GetString(typeof(XTranslateSettingsCategory), "XTranslateSettingsCategory.Name"), typeof(XTranslateSettingsControl))
        {
        }

        /// <summary>
        /// Gets/sets the XTranslate settings.
        /// </summary>
        public XTranslateSettings XTranslateSettings
        {
            get
            {
                // Typed view of the base Settings. The cast throws if Settings holds an object of
                // another type.
                return (XTranslateSettings)Settings;
            }
            set
            {
                Settings = value;
            }
        }
    }
}
