/*
 * Defines a data list column named Schedule, bound to each row's Guid, whose single header control
 * object serves both as the header and as the cell renderer.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	public class ProjectScheduleDataListColumn : DataListColumn
	{
		public ProjectScheduleDataListColumn(DataList list) : base()
		{
			Name = "Schedule";
			DataMember = "Guid";
			
			ProjectScheduleDataListHeaderControl headerControl = new ProjectScheduleDataListHeaderControl(list);
			HeaderControl = headerControl;
			CellRenderer = headerControl;

			AlwaysShowToolTip = true;
		}
	}
}
