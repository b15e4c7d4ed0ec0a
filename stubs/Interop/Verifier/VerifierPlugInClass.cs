// Stand-in for the tag editor's native tag verifier plug-in (coclass
// Drarovex.Interop.Verifier.VerifierPlugInClass). It checks that the tags of the translation in a
// bilingual TTX file pair up: every end tag closes an open start tag and every start tag is closed.
using System;
using System.Collections.Generic;
using System.Xml;
using Drarovex.Interop.MessageCollection;
using Drarovex.Interop.TagEditor;

namespace Drarovex.Interop.Verifier
{
    public class VerifierPlugInClass : Drarovex.Interop.TagEditor.IVerificationPlugIn, Drarovex.Interop.TagEditor.ITagEditorPlugIn
    {
        public const int UnmatchedEndTag = 1;
        public const int UnclosedStartTag = 2;

        private Application _tagEditor;

        public bool OnConnection(Application TagEditor, bool ActivatedByUser)
        {
            _tagEditor = TagEditor;
            return true;
        }

        public void OnDisconnection(bool DeactivatedByUser)
        {
            _tagEditor = null;
        }

        public bool CanVerify(Document Document)
        {
            return Document != null && Document.FullName != null
                && Document.FullName.EndsWith(".ttx", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Walks the translation (every tag outside the source-language Tuv of a Tu) in file order.
        /// The source Tuv is the one whose Lang is the header's SourceLanguage, else the first one.
        /// </summary>
        public void Verify(Document Document, Messages Errors)
        {
            string file = Document.FullName;
            Stack<TagPosition> open = new Stack<TagPosition>();
            string sourceLanguage = null;
            bool inSourceTuv = false;
            int tuvDepth = -1;
            bool firstTuvOfTu = false;

            using (XmlTextReader reader = new XmlTextReader(file))
            {
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Tuv")
                    {
                        inSourceTuv = false;
                        continue;
                    }
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    switch (reader.Name)
                    {
                        case "UserSettings":
                            sourceLanguage = reader.GetAttribute("SourceLanguage");
                            break;
                        case "Tu":
                            firstTuvOfTu = true;
                            break;
                        case "Tuv":
                            string lang = reader.GetAttribute("Lang");
                            inSourceTuv = String.IsNullOrEmpty(sourceLanguage)
                                ? firstTuvOfTu
                                : String.Equals(lang, sourceLanguage, StringComparison.OrdinalIgnoreCase);
                            firstTuvOfTu = false;
                            if (reader.IsEmptyElement)
                            {
                                inSourceTuv = false;
                            }
                            break;
                        case "ut":
                            if (!inSourceTuv)
                            {
                                CheckTag(reader, file, open, Errors);
                            }
                            break;
                    }
                }
            }

            foreach (TagPosition start in open)
            {
                Errors.Add("Start tag " + start.Text + " is not closed.", start.Text, teErrorLevel.teError,
                    UnclosedStartTag, file, start.Line, start.Column, start.Line, start.Column,
                    teLocationType.teLocationTypeBilingualFile, teSegmentReference.teSegmentReferenceText);
            }
        }

        private static void CheckTag(XmlTextReader reader, string file, Stack<TagPosition> open, Messages errors)
        {
            string type = reader.GetAttribute("Type");
            TagPosition tag = new TagPosition();
            tag.Line = reader.LineNumber;
            tag.Column = reader.LinePosition;
            tag.Text = reader.GetAttribute("DisplayText");
            if (!reader.IsEmptyElement)
            {
                string content = reader.ReadString();
                if (String.IsNullOrEmpty(tag.Text))
                {
                    tag.Text = content;
                }
            }

            if (String.Equals(type, "start", StringComparison.OrdinalIgnoreCase))
            {
                open.Push(tag);
            }
            else if (String.Equals(type, "end", StringComparison.OrdinalIgnoreCase))
            {
                if (open.Count > 0)
                {
                    open.Pop();
                }
                else
                {
                    errors.Add("End tag " + tag.Text + " has no start tag.", tag.Text, teErrorLevel.teError,
                        UnmatchedEndTag, file, tag.Line, tag.Column, tag.Line, tag.Column,
                        teLocationType.teLocationTypeBilingualFile, teSegmentReference.teSegmentReferenceText);
                }
            }
        }

        private struct TagPosition
        {
            public int Line;
            public int Column;
            public string Text;
        }
    }
}
