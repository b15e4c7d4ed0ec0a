using System;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// The user's application options (start view, RSS feed, due-date lead time and list sizes),
	/// kept in UserSettings. Changing an option raises OptionsChanged, once for a whole
	/// StartUpdate/EndUpdate block.
	/// </summary>
	public static class ApplicationOptions
	{
		public const string RssUrlDefault = "";
		public const int LeadTimeDefault = 7;
		public const int ProjectsListSizeDefault = 4;
		public const int FilesListSizeDefault = 4;

		private const string KeyPrefix = "ApplicationOptions.";
		private static int _updateCount;
		private static bool _changedDuringUpdate;

		public static event EventHandler OptionsChanged;

		/// <summary>The UrlPart of the view shown at start-up; null for the default one.</summary>
		public static string StartupView
		{
			get { return UserSettings.Get(KeyPrefix + "StartupView") as string; }
			set { SetOption("StartupView", value); }
		}

		public static string RssUrl
		{
			get { return (UserSettings.Get(KeyPrefix + "RssUrl") as string) ?? RssUrlDefault; }
			set { SetOption("RssUrl", value); }
		}

		/// <summary>Projects and files due within this many days count as due.</summary>
		public static int LeadTime
		{
			get { return GetInt("LeadTime", LeadTimeDefault); }
			set { SetOption("LeadTime", value); }
		}

		public static int ProjectsListSize
		{
			get { return GetInt("ProjectsListSize", ProjectsListSizeDefault); }
			set { SetOption("ProjectsListSize", value); }
		}

		public static int FilesListSize
		{
			get { return GetInt("FilesListSize", FilesListSizeDefault); }
			set { SetOption("FilesListSize", value); }
		}

		public static void StartUpdate()
		{
			_updateCount++;
		}

		public static void EndUpdate()
		{
			if (_updateCount > 0 && --_updateCount == 0 && _changedDuringUpdate)
			{
				_changedDuringUpdate = false;
				OnOptionsChanged();
			}
		}

		private static int GetInt(string name, int defaultValue)
		{
			object value = UserSettings.Get(KeyPrefix + name);
			return value is int ? (int)value : defaultValue;
		}

		private static void SetOption(string name, object value)
		{
			if (object.Equals(UserSettings.Get(KeyPrefix + name), value))
				return;
			UserSettings.Set(KeyPrefix + name, value);
			if (_updateCount > 0)
				_changedDuringUpdate = true;
			else
				OnOptionsChanged();
		}

		private static void OnOptionsChanged()
		{
			EventHandler handler = OptionsChanged;
			if (handler != null)
				handler(null, EventArgs.Empty);
		}
	}
}
