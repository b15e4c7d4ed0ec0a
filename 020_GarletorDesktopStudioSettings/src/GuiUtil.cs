/*
 * Walks a Windows Forms control tree recursively from a given root, either clearing every data
 * binding or committing pending edits through each binding's manager.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Settings
{
    class GuiUtil
    {
        /// <summary>
        /// Private constructor, so the class is used only through its static methods.
        /// </summary>
        private GuiUtil() { }


        public static void ClearDataBindings(Control control)
        {
            control.DataBindings.Clear();
            foreach (Control c in control.Controls)
            {
                ClearDataBindings(c);
            }
        }

        public static void EndCurrentEdit(Control control)
        {
            foreach (Binding bind in control.DataBindings)
            {
                // Bindings without a manager are skipped.
                if (bind.BindingManagerBase != null)
                {
                    bind.BindingManagerBase.EndCurrentEdit();
                }
            }

            foreach (Control c in control.Controls)
            {
                EndCurrentEdit(c);
            }
        }
    }
}
