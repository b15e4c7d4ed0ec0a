using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Xunit;

namespace Garletor.Tests.DesktopCommon
{
	public class UserSettingsTests
	{
		[Fact]
		public void ValuesSurviveARestart()
		{
			// A fresh key for each run keeps these values apart from earlier runs and from other
			// stored settings.
			string key = "Garletor.Tests." + Guid.NewGuid().ToString("N");
			Guid project = Guid.NewGuid();
			UserSettings.Load();
			UserSettings.Set(key + ".Rect", new Rectangle(10, 20, 300, 200));
			UserSettings.Set(key + ".State", FormWindowState.Maximized);
			UserSettings.Set(key + ".Project", project);
			UserSettings.Set(key + ".Recent", new List<string> { "a", "b" });
			UserSettings.Set(key + ".Removed", true);
			UserSettings.Remove(key + ".Removed");
			UserSettings.Save();
			// Cleanup drops the loaded values, so Get gives null until the next Load. The values
			// checked below therefore come back from storage.
			UserSettings.Cleanup();
			Assert.Null(UserSettings.Get(key + ".State"));

			UserSettings.Load();
			try
			{
				Assert.Equal(new Rectangle(10, 20, 300, 200), UserSettings.Get(key + ".Rect"));
				Assert.Equal(FormWindowState.Maximized, UserSettings.Get(key + ".State"));
				Assert.Equal(project, UserSettings.Get(key + ".Project"));
				Assert.Equal(new List<string> { "a", "b" }, UserSettings.Get(key + ".Recent"));
				Assert.Null(UserSettings.Get(key + ".Removed"));
			}
			finally
			{
				// The test's keys are removed and saved again, so the store does not keep them.
				foreach (string k in new[] { ".Rect", ".State", ".Project", ".Recent" })
					UserSettings.Remove(key + k);
				UserSettings.Save();
			}
		}
	}
}
