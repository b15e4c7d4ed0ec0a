/*
 * Formats rows of project data lists, starting from the base font and color. The row of the
 * server's current project is drawn bold while connected, and overdue projects are drawn red.
 */
using System.Drawing;
using Garletor.ProjectApi;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
    public class ProjectRowFormatter : Garletor.Desktop.Common.DataList.DefaultRowFormatter
    {
        public ProjectRowFormatter(Garletor.Desktop.Common.DataList list)
            : base(list)
        {
        }

        public override Font GetFont(DataListRow row)
        {
            Font font = base.GetFont(row);
            // Reference comparison with the row's object, which is cast to IProject.
            if (ServerManager.IsConnected && ServerManager.HasCurrentProject &&
                ServerManager.CurrentProject == (IProject)row.DataObject.Obj)
            {
                font = new Font(font, FontStyle.Bold);
            }
            return font;
        }

        public override Color GetForeColor(DataListRow row)
        {
            Color c = base.GetForeColor(row);
            IProject p = (IProject)row.DataObject.Obj;
            if (ProjectUtil.IsProjectOverdue(p))
            {
                c = Color.Red;
            }
            return c;
        }
    }
}
