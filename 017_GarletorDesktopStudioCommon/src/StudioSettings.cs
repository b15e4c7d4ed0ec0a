using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The views' settings (AppUtil.Settings), kept in UserSettings.
	/// </summary>
	public class StudioSettings
	{
		private readonly ProjectsViewSettings _projectsView = new ProjectsViewSettings();

		public ProjectsViewSettings ProjectsView
		{
			get { return _projectsView; }
		}
	}

	/// <summary>
	/// The projects view's settings.
	/// </summary>
	public class ProjectsViewSettings
	{
		private const string SelectedFilterKey = "ProjectsView.SelectedFilter";

		/// <summary>The index of the filter chosen in the projects view; 0 until one is chosen.</summary>
		public int SelectedFilter
		{
			get
			{
				object value = UserSettings.Get(SelectedFilterKey);
				return value is int ? (int)value : 0;
			}
			set { UserSettings.Set(SelectedFilterKey, value); }
		}
	}
}
