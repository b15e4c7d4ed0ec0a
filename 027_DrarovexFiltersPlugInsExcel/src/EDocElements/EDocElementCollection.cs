using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.EDocElements
{
    /// <summary>
    /// The elements of a tagged document (or of one block of it) in document order. The
    /// enumerators cut it into blocks: each block is a sub-collection that starts with a start tag
    /// and ends with its end tag.
    /// </summary>
    internal class EDocElementCollection : CollectionBase
    {
        internal EDocElement this[int index]
        {
            get { return (EDocElement)List[index]; }
        }

        internal EDocElement Add(EDocElement docElement)
        {
            List.Add(docElement);
            return docElement;
        }

        /// <summary>
        /// Reads a tagged document as the forward conversion wrote it: every "&lt;…&gt;" and every
        /// "&amp;#x…;" is a tag, the rest is text with "&amp;lt;", "&amp;gt;" and "&amp;amp;" for
        /// the characters that would read as tags.
        /// </summary>
        internal static EDocElementCollection Read(string taggedDocument)
        {
            EDocElementCollection collection = new EDocElementCollection();
            int position = 0;
            foreach (Match tag in Regex.Matches(taggedDocument, "<[^<>]*>|&#x[0-9a-fA-F]+;"))
            {
                if (tag.Index > position)
                {
                    collection.AddText(taggedDocument.Substring(position, tag.Index - position));
                }
                TagProperties tagProperties = new TagPropertiesClass();
                tagProperties.TagContent = tag.Value;
                collection.Add(new EDocElement(tagProperties));
                position = tag.Index + tag.Length;
            }
            if (position < taggedDocument.Length)
            {
                collection.AddText(taggedDocument.Substring(position));
            }
            return collection;
        }

        private void AddText(string text)
        {
            TextProperties textProperties = new TextProperties();
            textProperties.Text = text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
            Add(new EDocElement(textProperties));
        }

        /// <summary>
        /// The first sheet start tag of the document, of whichever type, so that the caller can
        /// tell when it is not of the type it expects; null if there is none.
        /// </summary>
        internal EDocElement GetFirstWorkSheetTag(WorkSheetType workSheetType)
        {
            foreach (EDocElement docElement in List)
            {
                if (docElement.IsWorkSheetStart(WorkSheetType.worksheet) || docElement.IsWorkSheetStart(WorkSheetType.chartsheet))
                {
                    return docElement;
                }
            }
            return null;
        }

        /// <summary>The first tag's name and the start of the text, e.g. "cell: Total".</summary>
        internal string GetContextDescription()
        {
            string name = "";
            StringBuilder text = new StringBuilder();
            foreach (EDocElement docElement in List)
            {
                if (docElement.IsTag() && name.Length == 0)
                {
                    name = docElement.GetTagName();
                }
                else if (docElement.IsText())
                {
                    text.Append(docElement.TextProperties.Text);
                }
            }
            string description = text.ToString();
            if (description.Length > 80)
            {
                description = description.Substring(0, 80) + "...";
            }
            return name + ": " + description;
        }

        /// <summary>The tags and texts of the collection as one string.</summary>
        internal string GetMainTagBody()
        {
            StringBuilder body = new StringBuilder();
            foreach (EDocElement docElement in List)
            {
                if (docElement.IsTag())
                {
                    body.Append(docElement.TagProperties.TagContent);
                }
                else if (docElement.IsText())
                {
                    body.Append(docElement.TextProperties.Text);
                }
            }
            return body.ToString();
        }

        /// <summary>The outermost shape blocks (cells, comments, shapes, titles…), in order.</summary>
        internal IEnumerator GetDocElementShapeEnumerator()
        {
            ArrayList blocks = new ArrayList();
            EDocElementCollection block = null;
            int depth = 0;
            foreach (EDocElement docElement in List)
            {
                if (docElement.IsShapeStart())
                {
                    if (depth++ == 0)
                    {
                        block = new EDocElementCollection();
                    }
                }
                if (block != null)
                {
                    block.Add(docElement);
                }
                if (docElement.IsShapeEnd() && depth > 0 && --depth == 0)
                {
                    blocks.Add(block);
                    block = null;
                }
            }
            return blocks.GetEnumerator();
        }

        /// <summary>The &lt;name&gt; blocks, with their tags.</summary>
        internal IEnumerator GetDocElementNameEnumerator()
        {
            return GetBlocks(ShapeType.empty, true);
        }

        /// <summary>The &lt;text&gt; blocks of a hyperlink, with their tags.</summary>
        internal IEnumerator GetDocElementHyperlinkTextEnumerator()
        {
            return GetBlocks(ShapeType.text, false);
        }

        private IEnumerator GetBlocks(ShapeType shapeType, bool isName)
        {
            ArrayList blocks = new ArrayList();
            EDocElementCollection block = null;
            foreach (EDocElement docElement in List)
            {
                if (block == null && (isName ? docElement.IsNameStart() : docElement.IsShapeStart(shapeType)))
                {
                    block = new EDocElementCollection();
                }
                if (block != null)
                {
                    block.Add(docElement);
                    if (isName ? docElement.IsNameEnd() : docElement.IsShapeEnd(shapeType))
                    {
                        blocks.Add(block);
                        block = null;
                    }
                }
            }
            return blocks.GetEnumerator();
        }
    }
}
