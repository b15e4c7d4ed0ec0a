using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Drarovex.MultiTerm.Utility;
using Xunit;

namespace Garletor.Tests.MultiTerm
{
    public class DataHelperTests
    {
        [Fact]
        public void Content_SavesAndLoadsNestedProperties()
        {
            var login = new DataHelper();
            login.SetProperty("user", "anna");
            var data = new DataHelper();
            data.SetProperty("ids", new[] { 3, 1, 2 });
            data.SetProperty("when", new DateTime(2020, 5, 1));
            data.SetProperty("login", login);

            var loaded = new DataHelper();
            loaded.Content = data.Content;

            loaded.GetProperty("ids", out int[] ids);
            loaded.GetProperty("when", out DateTime when);
            loaded.GetProperty("login", out DataHelper nested);
            nested.GetProperty("user", out string user);
            Assert.Equal(new[] { 3, 1, 2 }, ids);
            Assert.Equal(new DateTime(2020, 5, 1), when);
            Assert.Equal("anna", user);
        }

        [Fact]
        public void SetProperty_RefusesADuplicateName()
        {
            var data = new DataHelper();
            data.SetProperty("user", "anna");

            Assert.Throws<Exception>(() => data.SetProperty("user", "bob"));
        }

        [Fact]
        public void Base64_RestoresTextWithAccents()
        {
            string encoded = General.GetBase64FromString("Br\u00fccke");

            Assert.Equal("Br\u00fccke", General.GetStringFromBase64(encoded));
        }

        [Fact]
        public void ValidateXml_AcceptsAValidDocument()
        {
            string schema = Path.Combine(Path.GetTempPath(), "schema-" + Guid.NewGuid().ToString("N") + ".xsd");
            File.WriteAllText(schema, "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"term\" type=\"xs:string\"/></xs:schema>");
            try
            {
                Assert.True(XmlUtility.ValidateXml(schema, "<term>bridge</term>"));
            }
            finally
            {
                File.Delete(schema);
            }
        }

        [Fact]
        public void FrameSerialize_RestoresListBoxItems()
        {
            var document = new XmlDocument();
            document.LoadXml("<frame/>");
            var saved = new ListBox();
            saved.Items.Add("bridge");
            saved.Items.Add("pier");
            FrameSerialize.SerializeObject(saved, document.DocumentElement, "recent", false);

            var restored = new ListBox();
            FrameSerialize.SerializeObject(restored, document.DocumentElement, "recent", true);

            Assert.Equal(new object[] { "bridge", "pier" }, restored.Items.Cast<object>().ToArray());
        }

        [Fact]
        public void FrameSerialize_RestoresAnEmptyListBox()
        {
            var document = new XmlDocument();
            document.LoadXml("<frame/>");
            FrameSerialize.SerializeObject(new ListBox(), document.DocumentElement, "recent", false);

            var restored = new ListBox();
            restored.Items.Add("bridge");
            FrameSerialize.SerializeObject(restored, document.DocumentElement, "recent", true);

            Assert.Empty(restored.Items);
        }

        [Fact]
        public void FrameSerialize_SavesARadioGroupWithNoButtonChecked()
        {
            var document = new XmlDocument();
            document.LoadXml("<frame/>");
            var direction = new[] { new RadioButton(), new RadioButton() };
            FrameSerialize.SerializeObject(direction, document.DocumentElement, "direction", false);

            var restored = new[] { new RadioButton { Checked = true }, new RadioButton() };
            FrameSerialize.SerializeObject(restored, document.DocumentElement, "direction", true);

            Assert.False(restored[0].Checked || restored[1].Checked);
        }

        [Fact]
        public void FrameSerialize_LeavesAControlWithNothingSavedUnchanged()
        {
            var document = new XmlDocument();
            document.LoadXml("<frame/>");
            var search = new TextBox { Text = "bridge" };

            FrameSerialize.SerializeObject(search, document.DocumentElement, "search", true);

            Assert.Equal("bridge", search.Text);
        }
    }
}
