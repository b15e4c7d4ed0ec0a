/*
 * Base for file property pages that need their owning FilePropertiesControl. The reference is null
 * until FilePropertiesControl.Insert assigns it.
 */
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common.Files;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public class ParentAwareFilePropertyPage : PropertyPage, IParentAwareFilePropertyPage
    {
        FilePropertiesControl _parent;

        public FilePropertiesControl FilePropertiesControl
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }
    }
}
