using System;
using System.IO;
using Garletor.Filters;
using Xunit;

namespace Garletor.Tests.Common
{
	/// <summary>
	/// The file sniffer's .ini check, read without kernel32: a tag settings file names itself in
	/// its GeneralSGMLSettings section.
	/// </summary>
	public class FileSnifferTests : IDisposable
	{
		readonly string _folder = Path.Combine(Path.GetTempPath(), "SnifferTests-" + Guid.NewGuid().ToString("N"));

		public FileSnifferTests()
		{
			Directory.CreateDirectory(_folder);
		}

		public void Dispose()
		{
			Directory.Delete(_folder, true);
		}

		FileType Sniff(string name, string text)
		{
			string path = Path.Combine(_folder, name);
			File.WriteAllText(path, text);
			return ((IFileSniffer)new FileSniffer()).Sniff(path);
		}

		[Fact]
		public void IniIsTagSettingsOnlyWithADescriptiveName()
		{
			Assert.Equal(FileType.TagSettings, Sniff("html.ini", "[Other]\r\nDescriptiveName=x\r\n[generalsgmlsettings]\r\n DescriptiveName = \"HTML settings\"\r\n"));
			Assert.Equal(FileType.Unknown, Sniff("app.ini", "[GeneralSGMLSettings]\r\nVersion=2\r\n[Other]\r\nDescriptiveName=x\r\n"));
		}
	}
}
