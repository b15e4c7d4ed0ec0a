// Stand-in for the translation workbench's COM server (Drarovex.Interop.TWB.Application, ProgID
// TW4Win.Application), covering what the start page asks of it: whether a translation memory is open,
// closing it, and creating a new one. It is no translation memory engine: a created memory is an empty
// XML file that records its description.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Drarovex.Interop.TWB
{
    public interface ITranslationMemory
    {
        bool IsOpen();
        void Close();
    }

    public interface Application
    {
        ITranslationMemory TranslationMemory { get; }

        /// <summary>
        /// Creates a translation memory file and opens it; with no file name the user picks one.
        /// </summary>
        void CreateTM(string FileName, string Description);
    }

    public class ApplicationClass : Application
    {
        private readonly OpenTranslationMemory _translationMemory = new OpenTranslationMemory();

        public ITranslationMemory TranslationMemory
        {
            get { return _translationMemory; }
        }

        public void CreateTM(string FileName, string Description)
        {
            if (String.IsNullOrEmpty(FileName))
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Title = "Create Translation Memory";
                    dialog.Filter = "Translation memories (*.tmw)|*.tmw";
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    FileName = dialog.FileName;
                }
            }
            using (XmlWriter writer = XmlWriter.Create(FileName))
            {
                writer.WriteStartElement("TranslationMemory");
                writer.WriteAttributeString("description", Description ?? String.Empty);
                writer.WriteEndElement();
            }
            _translationMemory.FileName = Path.GetFullPath(FileName);
        }

        private sealed class OpenTranslationMemory : ITranslationMemory
        {
            public string FileName;

            public bool IsOpen()
            {
                return FileName != null;
            }

            public void Close()
            {
                FileName = null;
            }
        }
    }
}
