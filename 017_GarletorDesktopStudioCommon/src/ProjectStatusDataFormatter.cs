/*
 * Formats a project-status cell by unboxing the value as ProjectStatus and passing it to
 * ProjectUtil.FormatProjectStatus.
 */
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	public class ProjectStatusDataFormatter : ICellDataFormatter
	{
		public string FormatData(object data)
		{
			ProjectStatus projectStatus = (ProjectStatus)data;
			return ProjectUtil.FormatProjectStatus(projectStatus);
		}
	}
}
