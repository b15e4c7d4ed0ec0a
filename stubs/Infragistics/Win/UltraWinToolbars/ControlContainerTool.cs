// Stand-in for the commercial control suite's toolbar tools: a tool identified by its key, and
// the tool that places an ordinary control on a toolbar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public abstract class ToolBase
    {
        protected ToolBase(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }

    public class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key, Control control)
            : base(key)
        {
            Control = control;
        }

        /// <summary>The control that the toolbar shows in the tool's place.</summary>
        public Control Control { get; private set; }
    }
}
