using System.IO;
using System.Linq;
using Drarovex.Interop.MessageCollection;
using Drarovex.Translation.Verification.VerificationPlugInInterfaces;
using Xunit;

namespace Garletor.Tests.Interop
{
    public class VerificationPluginTests
    {
        /// <summary>
        /// Each call makes its own random folder under the temp path, so files with the same name
        /// never collide between tests.
        /// </summary>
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
            // The item element is never closed; the error only shows at the closing root tag on
            // the third line, which is why the message must point at paragraph 3.
            string target = WriteTemp("broken.xml", "<root>\n  <item>\n</root>");
            IVerificationPlugIn plugin = new Garletor.ProjectApi.AutomaticTasks.Verification.XmlValidator.Validator();

            // The XML validator checks only the target file, so the source and settings arguments
            // are null.
            Assert.True(plugin.IsFileSupported(null, target, null));
            Message message = Assert.Single(plugin.Verify(null, target, null).Cast<Message>());

            Assert.Equal(teErrorLevel.teError, message.ErrorLevel);
            Assert.Equal(teLocationType.teTargetFile, message.LocationType);
            Assert.Equal(3, message.StartParagraph);
        }

        [Fact]
        public void GenericTagVerifierReportsUnpairedTagOfTranslation()
        {
            // The source has a <b> and </b> pair, but the German text keeps only the end tag,
            // which leaves exactly one unpaired tag.
            string ttx = WriteTemp("sample.ttx",
                "<?xml version=\"1.0\"?><Ttx><FrontMatter>" +
                "<UserSettings DataType=\"XML\" SourceLanguage=\"EN-US\" TargetLanguage=\"DE-DE\" SettingsRelativePath=\"sample.ini\"/>" +
                "</FrontMatter><Body><Raw><Tu>" +
                "<Tuv Lang=\"EN-US\"><ut Type=\"start\">&lt;b&gt;</ut>Hello<ut Type=\"end\">&lt;/b&gt;</ut></Tuv>" +
                "<Tuv Lang=\"DE-DE\">Hallo<ut Type=\"end\">&lt;/b&gt;</ut></Tuv>" +
                "</Tu></Raw></Body></Ttx>");
            IVerificationPlugIn plugin = new Garletor.ProjectApi.AutomaticTasks.Verification.GenericTagVerifier.Verifier();

            // The tag verifier reads everything from the TTX file, so the target and settings
            // arguments are null.
            Assert.True(plugin.IsFileSupported(ttx, null, null));
            Message message = Assert.Single(plugin.Verify(ttx, null, null).Cast<Message>());

            Assert.Equal(teErrorLevel.teError, message.ErrorLevel);
            // Without a DisplayText, the expected tag is the unescaped markup of the ut element.
            Assert.Equal("</b>", message.Tag);
            Assert.Equal(ttx, message.FileName);
        }

        [Fact]
        public void GenericTagVerifierNamesTheTagTheTranslationLeavesOpen()
        {
            // The paragraph's tags are external (outside the unit); the translation leaves <i> open.
            string ttx = WriteTemp("help.htm.ttx",
                "<?xml version=\"1.0\"?><TaggedText><FrontMatter>" +
                "<UserSettings DataType=\"HTML\" SourceLanguage=\"EN-US\" TargetLanguage=\"ES-PE\"/>" +
                "</FrontMatter><Body><Raw><ut Type=\"start\" Style=\"external\" DisplayText=\"p\">&lt;p&gt;</ut><Tu>" +
                "<Tuv Lang=\"EN-US\">Sow the <ut Type=\"start\" DisplayText=\"i\">&lt;i&gt;</ut>tomato<ut Type=\"end\" DisplayText=\"i\">&lt;/i&gt;</ut> seeds in March.</Tuv>" +
                "<Tuv Lang=\"ES-PE\">Siembre las semillas de <ut Type=\"start\" DisplayText=\"i\">&lt;i&gt;</ut>tomate en marzo.</Tuv>" +
                "</Tu><ut Type=\"end\" Style=\"external\" DisplayText=\"p\">&lt;/p&gt;</ut></Raw></Body></TaggedText>");
            IVerificationPlugIn plugin = new Garletor.ProjectApi.AutomaticTasks.Verification.GenericTagVerifier.Verifier();

            // Exactly one message: the external <p> pair around the unit must not be counted, only
            // the <i> the translation leaves open.
            Message message = Assert.Single(plugin.Verify(ttx, null, null).Cast<Message>());

            // With a DisplayText set, the tag is named by that text and not by its markup.
            Assert.Equal("i", message.Tag);
        }
    }
}
