// Stand-in for the tag editor's native tag verifier plug-in (coclass
// Drarovex.Interop.Verifier.VerifierPlugInClass). It checks that the tags of the translation in a
// bilingual TTX file pair up: every end tag closes an open start tag of its name and every start tag
// is closed. The external tags around the units (outside a Tu) are not the translation's.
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
        /// Walks the translation (the tags of each Tu's Tuv that is not the source-language one) in
        /// file order. The source Tuv is the one whose Lang is the header's SourceLanguage, else the
        /// first one.
        /// </summary>
        public void Verify(Document Document, Messages Errors)
        {
            string file = Document.FullName;
            List<TagPosition> open = new List<TagPosition>();
            string sourceLanguage = null;
            bool inTargetTuv = false;
            int tuvDepth = -1;
            bool firstTuvOfTu = false;

            using (XmlTextReader reader = new XmlTextReader(file))
            {
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Tuv")
                    {
                        inTargetTuv = false;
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
                            inTargetTuv = !(String.IsNullOrEmpty(sourceLanguage)
                                ? firstTuvOfTu
                                : String.Equals(lang, sourceLanguage, StringComparison.OrdinalIgnoreCase));
                            firstTuvOfTu = false;
                            if (reader.IsEmptyElement)
                            {
                                inTargetTuv = false;
                            }
                            break;
                        case "ut":
                            if (inTargetTuv)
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

        private static void CheckTag(XmlTextReader reader, string file, List<TagPosition> open, Messages errors)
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
                open.Add(tag);
            }
            else if (String.Equals(type, "end", StringComparison.OrdinalIgnoreCase))
            {
                int start = open.FindLastIndex(t => String.Equals(Name(t.Text), Name(tag.Text), StringComparison.OrdinalIgnoreCase));
                if (start >= 0)
                {
                    open.RemoveAt(start);
                }
                else
                {
                    errors.Add("End tag " + tag.Text + " has no start tag.", tag.Text, teErrorLevel.teError,
                        UnmatchedEndTag, file, tag.Line, tag.Column, tag.Line, tag.Column,
                        teLocationType.teLocationTypeBilingualFile, teSegmentReference.teSegmentReferenceText);
                }
            }
        }

        /// <summary>The element name of a tag's text: "i" for "i", "&lt;i&gt;" and "&lt;/i&gt;".</summary>
        private static string Name(string text)
        {
            string name = (text ?? "").TrimStart('<', '/', ' ');
            int end = name.IndexOfAny(new char[] { ' ', '\t', '\r', '\n', '/', '>' });
            return end < 0 ? name : name.Substring(0, end);
        }

        private struct TagPosition
        {
            public int Line;
            public int Column;
            public string Text;
        }
    }
}
