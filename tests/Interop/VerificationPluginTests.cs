using System.IO;
using System.Linq;
using Drarovex.Interop.MessageCollection;
using Drarovex.Translation.Verification.VerificationPlugInInterfaces;
using Xunit;

namespace Garletor.Tests.Interop
{
    public class VerificationPluginTests
    {
        private static string WriteTemp(string name, string content)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void XmlValidatorReportsFirstFormattingErrorOfTarget()
        {
            string target = WriteTemp("broken.xml", "<root>\n  <item>\n</root>");
            IVerificationPlugIn plugin = new Garletor.ProjectApi.AutomaticTasks.Verification.XmlValidator.Validator();

            Assert.True(plugin.IsFileSupported(null, target, null));
            Message message = Assert.Single(plugin.Verify(null, target, null).Cast<Message>());

            Assert.Equal(teErrorLevel.teError, message.ErrorLevel);
            Assert.Equal(teLocationType.teTargetFile, message.LocationType);
            Assert.Equal(3, message.StartParagraph);
        }

        [Fact]
        public void GenericTagVerifierReportsUnpairedTagOfTranslation()
        {
            string ttx = WriteTemp("sample.ttx",
                "<?xml version=\"1.0\"?><Ttx><FrontMatter>" +
                "<UserSettings DataType=\"XML\" SourceLanguage=\"EN-US\" TargetLanguage=\"DE-DE\" SettingsRelativePath=\"sample.ini\"/>" +
                "</FrontMatter><Body><Raw><Tu>" +
                "<Tuv Lang=\"EN-US\"><ut Type=\"start\">&lt;b&gt;</ut>Hello<ut Type=\"end\">&lt;/b&gt;</ut></Tuv>" +
                "<Tuv Lang=\"DE-DE\">Hallo<ut Type=\"end\">&lt;/b&gt;</ut></Tuv>" +
                "</Tu></Raw></Body></Ttx>");
            IVerificationPlugIn plugin = new Garletor.ProjectApi.AutomaticTasks.Verification.GenericTagVerifier.Verifier();

            Assert.True(plugin.IsFileSupported(ttx, null, null));
            Message message = Assert.Single(plugin.Verify(ttx, null, null).Cast<Message>());

            Assert.Equal(teErrorLevel.teError, message.ErrorLevel);
            Assert.Equal("</b>", message.Tag);
            Assert.Equal(ttx, message.FileName);
        }
    }
}
