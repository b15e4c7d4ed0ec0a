// Stand-in for the native TM file-services engine's file reading and writing: it splits a
// project file into segments (a bilingual .ttx file into its translation units and the
// untranslated text around them, another file into the sentences of its text, markup left out)
// and writes pre-translated units back, into the .ttx itself or into a new <file>.ttx beside
// another file; a .ttx is also written back in its original format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Drarovex.Interop.TMFileServices
{
    /// <summary>A segment of a document: a translation unit, or untranslated text.</summary>
    internal sealed class Segment
    {
        public string Source;
        /// <summary>The translation; null for untranslated text.</summary>
        public string Target;
        /// <summary>The unit's MatchPercent attribute; -1 where it has none.</summary>
        public int MatchPercent = -1;
        internal XmlElement Unit;
        internal XmlText Node;
        internal int Start;
        internal int Length;

        public bool IsTranslated
        {
            get { return Unit != null && !string.IsNullOrEmpty(Target); }
        }
    }

    internal sealed class BilingualDocument
    {
        private static readonly Regex MarkupPattern = new Regex("<[^>]*>");
        private static readonly string[] MarkupExtensions = { ".htm", ".html", ".xhtml", ".xml", ".sgm", ".sgml" };

        private readonly string _path;
        private readonly XmlDocument _dom;
        private readonly bool _isBilingual;
        private readonly List<Segment> _segments = new List<Segment>();
        private string _sourceLanguage = "";
        private string _targetLanguage = "";

        private BilingualDocument(string path)
        {
            _path = path;
            _isBilingual = string.Equals(Path.GetExtension(path), ".ttx", StringComparison.OrdinalIgnoreCase);
            _dom = new XmlDocument();
            _dom.PreserveWhitespace = true;
            _dom.XmlResolver = null;
            if (_isBilingual)
                _dom.Load(path);
            else
                _dom.LoadXml("<TaggedText><FrontMatter><UserSettings SourceLanguage=\"\" TargetLanguage=\"\" DataType=\"Text\"/></FrontMatter><Body><Raw/></Body></TaggedText>");

            XmlElement settings = (XmlElement)_dom.SelectSingleNode("//UserSettings");
            if (settings != null)
            {
                _sourceLanguage = settings.GetAttribute("SourceLanguage");
                _targetLanguage = settings.GetAttribute("TargetLanguage");
            }
            if (!_isBilingual)
            {
                settings.SetAttribute("SourceDocumentPath", path);
                _dom.SelectSingleNode("//Raw").AppendChild(_dom.CreateTextNode(ReadText(path)));
            }
            XmlNode body = _dom.SelectSingleNode("//Body");
            Walk(body ?? _dom.DocumentElement);
        }

        public static BilingualDocument Read(string path)
        {
            return new BilingualDocument(path);
        }

        public List<Segment> Segments
        {
            get { return _segments; }
        }

        /// <summary>The target language of the header (as the file writes it), or "".</summary>
        public string TargetLanguage
        {
            get { return _targetLanguage; }
        }

        /// <summary>Where Save writes: the .ttx itself, or a new .ttx beside another file.</summary>
        public string OutputPath
        {
            get { return _isBilingual ? _path : _path + ".ttx"; }
        }

        /// <summary>
        /// Puts translations into the document: each given untranslated segment becomes a unit
        /// with its match value; each given unit gets the new target.
        /// </summary>
        public void Apply(IList<KeyValuePair<Segment, Match>> translations, string memoryLanguage)
        {
            if (_targetLanguage.Length == 0)
            {
                _targetLanguage = memoryLanguage.ToUpperInvariant();
                XmlElement settings = (XmlElement)_dom.SelectSingleNode("//UserSettings");
                if (settings != null)
                    settings.SetAttribute("TargetLanguage", _targetLanguage);
            }
            Dictionary<XmlText, List<KeyValuePair<Segment, Match>>> byNode = new Dictionary<XmlText, List<KeyValuePair<Segment, Match>>>();
            foreach (KeyValuePair<Segment, Match> translation in translations)
            {
                Segment segment = translation.Key;
                if (segment.Unit != null)
                {
                    XmlElement target = TargetVariant(segment.Unit);
                    target.InnerText = translation.Value.Target;
                    segment.Unit.SetAttribute("MatchPercent", translation.Value.Score.ToString());
                    continue;
                }
                List<KeyValuePair<Segment, Match>> list;
                if (!byNode.TryGetValue(segment.Node, out list))
                    byNode[segment.Node] = list = new List<KeyValuePair<Segment, Match>>();
                list.Add(translation);
            }
            foreach (KeyValuePair<XmlText, List<KeyValuePair<Segment, Match>>> node in byNode)
                ReplaceText(node.Key, node.Value);
        }

        public void Save()
        {
            _dom.Save(OutputPath);
        }

        /// <summary>
        /// Writes a .ttx in its original format, under its name without ".ttx": the target text of
        /// each unit (the source text where it has no target), the tags' own text, and the rest of
        /// the document as it stands.
        /// </summary>
        public void SaveOriginal()
        {
            if (!_isBilingual)
                throw new InvalidOperationException(string.Format("{0} is not a bilingual file.", _path));
            StringBuilder text = new StringBuilder();
            AppendOriginal(_dom.SelectSingleNode("//Body") ?? _dom.DocumentElement, text);
            File.WriteAllText(Path.ChangeExtension(_path, null), text.ToString());
        }

        private void AppendOriginal(XmlNode node, StringBuilder text)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element && child.Name == "Tu")
                {
                    XmlElement shown = TargetVariant((XmlElement)child);
                    if (PlainText(shown).Length == 0)
                        shown = SourceVariant((XmlElement)child);
                    AppendOriginal(shown, text);
                }
                else if (child.NodeType == XmlNodeType.Element)
                    AppendOriginal(child, text);
                else if (child.NodeType == XmlNodeType.Text || child.NodeType == XmlNodeType.CDATA || child.NodeType == XmlNodeType.Whitespace || child.NodeType == XmlNodeType.SignificantWhitespace)
                    text.Append(child.Value);
            }
        }

        private void ReplaceText(XmlText node, List<KeyValuePair<Segment, Match>> translations)
        {
            string text = node.Value;
            XmlNode parent = node.ParentNode;
            int position = 0;
            foreach (KeyValuePair<Segment, Match> translation in translations)
            {
                Segment segment = translation.Key;
                if (segment.Start > position)
                    parent.InsertBefore(_dom.CreateTextNode(text.Substring(position, segment.Start - position)), node);
                XmlElement unit = _dom.CreateElement("Tu");
                unit.SetAttribute("MatchPercent", translation.Value.Score.ToString());
                unit.AppendChild(CreateVariant(_sourceLanguage, segment.Source));
                unit.AppendChild(CreateVariant(_targetLanguage, translation.Value.Target));
                parent.InsertBefore(unit, node);
                position = segment.Start + segment.Length;
            }
            if (position < text.Length)
                parent.InsertBefore(_dom.CreateTextNode(text.Substring(position)), node);
            parent.RemoveChild(node);
        }

        private XmlElement CreateVariant(string language, string text)
        {
            XmlElement variant = _dom.CreateElement("Tuv");
            variant.SetAttribute("Lang", language);
            variant.InnerText = text;
            return variant;
        }

        /// <summary>Collects the units and the untranslated text, leaving tags (ut) out.</summary>
        private void Walk(XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    if (child.Name == "Tu")
                        AddUnit((XmlElement)child);
                    else if (child.Name != "ut" && child.Name != "FrontMatter")
                        Walk(child);
                }
                else if (child.NodeType == XmlNodeType.Text)
                {
                    foreach (KeyValuePair<int, int> sentence in TextSegmenter.Split(child.Value))
                    {
                        Segment segment = new Segment();
                        segment.Node = (XmlText)child;
                        segment.Start = sentence.Key;
                        segment.Length = sentence.Value;
                        segment.Source = child.Value.Substring(sentence.Key, sentence.Value);
                        _segments.Add(segment);
                    }
                }
            }
        }

        private void AddUnit(XmlElement unit)
        {
            XmlElement source = SourceVariant(unit);
            XmlElement target = TargetVariant(unit);
            Segment segment = new Segment();
            segment.Unit = unit;
            segment.Source = source == null ? "" : PlainText(source);
            segment.Target = target == null ? null : PlainText(target);
            int match;
            if (int.TryParse(unit.GetAttribute("MatchPercent"), out match))
                segment.MatchPercent = match;
            if (segment.Source.Trim().Length > 0)
                _segments.Add(segment);
        }

        /// <summary>The Tuv in the header's source language, else the first one.</summary>
        private XmlElement SourceVariant(XmlElement unit)
        {
            XmlElement first = null;
            foreach (XmlElement variant in unit.GetElementsByTagName("Tuv"))
            {
                if (first == null)
                    first = variant;
                if (_sourceLanguage.Length > 0 && string.Equals(variant.GetAttribute("Lang"), _sourceLanguage, StringComparison.OrdinalIgnoreCase))
                    return variant;
            }
            return first;
        }

        private XmlElement TargetVariant(XmlElement unit)
        {
            XmlElement source = SourceVariant(unit);
            foreach (XmlElement variant in unit.GetElementsByTagName("Tuv"))
            {
                if (variant != source)
                    return variant;
            }
            XmlElement created = CreateVariant(_targetLanguage, "");
            unit.AppendChild(created);
            return created;
        }

        private static string PlainText(XmlNode node)
        {
            StringBuilder text = new StringBuilder();
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Text || child.NodeType == XmlNodeType.CDATA || child.NodeType == XmlNodeType.Whitespace || child.NodeType == XmlNodeType.SignificantWhitespace)
                    text.Append(child.Value);
                else if (child.NodeType == XmlNodeType.Element && child.Name != "ut")
                    text.Append(PlainText(child));
            }
            return text.ToString();
        }

        /// <summary>The text of a file that is not bilingual; markup files lose their tags.</summary>
        private static string ReadText(string path)
        {
            string text = File.ReadAllText(path);
            if (Array.IndexOf(MarkupExtensions, Path.GetExtension(path).ToLowerInvariant()) >= 0)
                text = WebUtility.HtmlDecode(MarkupPattern.Replace(text, "\n"));
            return text;
        }
    }

    internal static class TextSegmenter
    {
        private static readonly Regex SentencePattern = new Regex(@"[^\r\n]+?(?:[.!?:;](?=\s)|(?=[\r\n])|$)");

        /// <summary>
        /// The sentences of a text as (start, length) pairs, trimmed: a sentence ends at a line
        /// break or at . ! ? : ; before white space. Pieces without a letter or a digit are left out.
        /// </summary>
        public static List<KeyValuePair<int, int>> Split(string text)
        {
            List<KeyValuePair<int, int>> sentences = new List<KeyValuePair<int, int>>();
            foreach (System.Text.RegularExpressions.Match match in SentencePattern.Matches(text))
            {
                int start = match.Index;
                int end = match.Index + match.Length;
                while (start < end && char.IsWhiteSpace(text[start]))
                    start++;
                while (end > start && char.IsWhiteSpace(text[end - 1]))
                    end--;
                if (CountWords(text.Substring(start, end - start)) > 0)
                    sentences.Add(new KeyValuePair<int, int>(start, end - start));
            }
            return sentences;
        }

        /// <summary>The tokens between white space that hold a letter or a digit.</summary>
        public static int CountWords(string text)
        {
            int words = 0;
            foreach (string token in text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                foreach (char c in token)
                {
                    if (char.IsLetterOrDigit(c))
                    {
                        words++;
                        break;
                    }
                }
            }
            return words;
        }
    }
}
