using System;
using System.IO;

namespace Garletor.Tests
{
	/// <summary>
	/// A test with a folder of its own, whose "userdata" the project API takes as the user's data
	/// folder (XDG_DATA_HOME); Dispose puts the setting back and deletes the folder.
	/// </summary>
	public abstract class UserDataFolderTest : IDisposable
	{
		protected readonly string _root;
		readonly string _previousDataHome;

		protected UserDataFolderTest(string name)
		{
			_root = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_root);
			_previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
			UseDataFolder("userdata");
		}

		/// <summary>Takes the given sub-folder of the test's folder as the user's data folder.</summary>
		protected void UseDataFolder(string folder)
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_root, folder));
		}

		public virtual void Dispose()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previousDataHome);
			Directory.Delete(_root, true);
		}
	}
}
