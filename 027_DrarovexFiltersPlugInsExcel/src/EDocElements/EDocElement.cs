/*
 * Builds and recognises the tag elements of a spreadsheet document stream, where each tag is a
 * string such as "<chartshape>" or "</worksheet>" held in the element's tag properties. Factory
 * methods turn a ShapeType or WorkSheetType into a bare name through ShapeType2Tag or
 * WorkSheetType2Tag and wrap it in angle brackets. The Is... tests do the reverse by searching the
 * tag content for the same bracketed name, so a tag made by CreateShapeStartTag(t) is found by
 * IsShapeStart(t). Tag2ShapeType and Tag2WorkSheetType map bare names back to enum values. The
 * only state beyond the base class is the nesting flag, which IsShapeEnd rewrites whenever it
 * finds a matching end tag.
 */
using System;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.OfficeCore;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Filters.PlugIns.OfficeCore.Shared;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.EDocElements
{
	/// <summary>
	/// Spreadsheet form of DocElement: it holds tag properties or text properties, as the
	/// constructors set them, together with the element type and a nesting flag.
	/// </summary>
	internal class EDocElement: DocElement
    {
        /// <summary>
        /// Bare tag names without angle brackets; the builders add "&lt;", "&lt;/" and "&gt;"
        /// around them, and Tag2ShapeType and Tag2WorkSheetType expect this bare form. Several
        /// values differ from their constant's name, e.g. CHART is "chartshape", SERIES is "serie"
        /// and XAXISTITLE is "xaxis", so the string value is what appears in a tag.
        /// </summary>
        protected const string WORKSHEET = "worksheet";
        protected const string CHARTSHEET = "chartsheet";
        protected const string NAME = "name";
        protected const string CHART = "chartshape";
        protected const string SHAPE = "shape";
        protected const string TABLE = "table";
        protected const string TEXT = "text";
        protected const string ADDRESS = "address";
        protected const string SCREENTIP = "screentip";
        protected const string GROUP = "group";
        protected const string WORDART = "wordart";
        protected const string CELL = "cell";
        protected const string NUMBER = "number";
        protected const string HYPERLINK = "hyperlink";
        protected const string COMMENT = "comment";
        protected const string AUTOSHAPE = "autoshape";
        protected const string BUTTONCONTROL = "button";
        protected const string CHECKBOX = "checkbox";
        protected const string EMAILSUBJECT = "emailsubject";
        protected const string GROUPBOX = "groupbox";
        protected const string EDITBOX = "editbox";
        protected const string LABEL = "label";
        protected const string LISTBOX = "listbox";
        protected const string SCROLLBAR = "scrollbar";
        protected const string SPINNER = "spinner";
        protected const string OPTIONBOX = "optionbutton";
        protected const string DROPDOWN = "dropdown";
        protected const string DIAGRAM = "diagram";
        protected const string CHARTTITLE = "title";
        protected const string SERIES = "serie";
        protected const string XSECONDARYAXISTITLE = "xsecondaryaxis";
        protected const string YSECONDARYAXISTITLE = "ysecondaryaxis";
        protected const string ZSECONDARYAXISTITLE = "zsecondaryaxis";
        protected const string XAXISTITLE = "xaxis";
        protected const string YAXISTITLE = "yaxis";
        protected const string ZAXISTITLE = "zaxis";
        protected const string TEXTBOX = "textbox";
        /// <summary>
        /// Starts false. IsShapeEnd sets it to true after matching the end of a group and to false
        /// after matching any other shape end; it can also be written through IsNestingShape.
        /// </summary>
        protected bool mIsNestingShape = false;

        /// <summary>
        /// These four factories let the base DocElement build the element and then rewrap it
        /// through the DocElement constructor, so callers receive an EDocElement.
        /// </summary>
        internal static EDocElement CreateFormattingStartTag(FormattingWrapper formattingWrapper)
        {
            return new EDocElement(DocElement.CreateFormattingStartTag(formattingWrapper));
        }

        internal static EDocElement CreateFormattingEndTag()
        {
            return new EDocElement(DocElement.CreateFormattingEndTag());
        }

        internal static EDocElement CreateText(string text)
        {
            return new EDocElement(DocElement.CreateText(text));
        }

        internal static EDocElement CreateParagraphBreak()
        {
            return new EDocElement(DocElement.CreateParagraphBreak());
        }

        /// <summary>
        /// Takes over the tag properties, text properties and type that the given element exposes,
        /// so the new element refers to whatever property objects those getters return; the nesting
        /// flag keeps its default of false.
        /// </summary>
        internal EDocElement(DocElement docElement)
        {
            mTagProperties = docElement.TagProperties;
            mTextProperties = docElement.TextProperties;
            mDocElementType = docElement.DocElementType;
        }
        /// <summary>
        /// Text element: tag properties are left unset and the type is TextProperties.
        /// </summary>
        internal EDocElement(TextProperties textProperties)
        {
            mTextProperties = textProperties;
            mDocElementType = DocElementType.TextProperties;
        }

        /// <summary>
        /// Tag element: only the tag properties are set, and the type is TagProperties; the
        /// factories below build every tag through this constructor.
        /// </summary>
        internal EDocElement(TagProperties tagProperties)
        {
            mTagProperties = tagProperties;
            mDocElementType = DocElementType.TagProperties;
        }

        /// <summary>
        /// Exposes the flag that IsShapeEnd rewrites; a value set here is overwritten by the next
        /// IsShapeEnd call that matches.
        /// </summary>
        internal bool IsNestingShape
        {
            get
            {
                return mIsNestingShape;
            }
            set
            {
                mIsNestingShape = value;
            }
        }

        private EDocElement()
        {
        }

        /// <summary>
        /// Builds "&lt;name&gt;" and, in the method below, "&lt;/name&gt;", the pair that
        /// IsNameStart and IsNameEnd look for.
        /// </summary>
        internal static EDocElement CreateNameStartTag()
        {
            TagProperties tagProperties = new TagPropertiesClass();
            tagProperties.TagContent = "<" + NAME + ">";
            return new EDocElement(tagProperties);
        }

        internal static EDocElement CreateNameEndTag()
        {
            TagProperties tagProperties = new TagPropertiesClass();
            tagProperties.TagContent = "</" + NAME + ">";
            return new EDocElement(tagProperties);
        }

        /// <summary>
        /// The name comes from WorkSheetType2Tag, e.g. WorkSheetType.chartsheet gives
        /// "&lt;chartsheet&gt;", and WorkSheetType.empty gives "&lt;&gt;".
        /// </summary>
        internal static EDocElement CreateWorksheetStartTag(WorkSheetType workSheetType)
        {
            TagProperties tagProperties = new TagPropertiesClass();
            tagProperties.TagContent = "<" + WorkSheetType2Tag(workSheetType) + ">";
            return new EDocElement(tagProperties);
        }

        internal static EDocElement CreateWorksheetEndTag(WorkSheetType workSheetType)
        {
            TagProperties tagProperties = new TagPropertiesClass();
            tagProperties.TagContent = "</" + WorkSheetType2Tag(workSheetType) + ">";
            return new EDocElement(tagProperties);
        }

        /// <summary>
        /// Substring search for "&lt;worksheet" with no closing "&gt;", so any tag content
        /// containing that text counts. An end tag such as "&lt;/worksheet&gt;" does not match
        /// because its "&lt;" is followed by "/". Chartsheet tags are not matched here; the
        /// overload that takes a WorkSheetType handles them. The &amp;&amp; skips reading
        /// TagContent when IsTag() is false.
        /// </summary>
        internal bool IsWorkSheetStart()
        {
            if ((IsTag() && this.mTagProperties.TagContent.IndexOf("<" + WORKSHEET) > -1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches "&lt;/worksheet" anywhere in the tag content, again without the closing "&gt;".
        /// </summary>
        internal bool IsWorkSheetEnd()
        {
            if ((IsTag() && this.mTagProperties.TagContent.IndexOf("</" + WORKSHEET) > -1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries each of the 32 shape kinds in this fixed order and, on the first hit, writes that
        /// kind into shapeType through the three-argument overload. Because || short-circuits,
        /// later kinds are not tested. When nothing matches, shapeType keeps its incoming value.
        /// For example, tag content "&lt;serie&gt;" stops at ShapeType.serie and sets shapeType to
        /// it.
        /// </summary>
        internal bool IsShapeStart(ref ShapeType shapeType)
        {
            if (IsTag())
            {
                // Each search includes the closing ">", so "<text>" is not found inside
                // "<textbox>" and "<shape>" is not found inside "<autoshape>". The order therefore
                // decides the result only when one tag content holds several shape tags.
                if (IsShapeStart(ShapeType.shape, ref shapeType)
                    || IsShapeStart(ShapeType.chartshape, ref shapeType)
                    || IsShapeStart(ShapeType.group, ref shapeType)
                    || IsShapeStart(ShapeType.textbox, ref shapeType)
                    || IsShapeStart(ShapeType.wordart, ref shapeType)
                    || IsShapeStart(ShapeType.autoshape, ref shapeType)
                    || IsShapeStart(ShapeType.button, ref shapeType)
                    || IsShapeStart(ShapeType.checkbox, ref shapeType)
                    || IsShapeStart(ShapeType.dropdown, ref shapeType)
                    || IsShapeStart(ShapeType.editbox, ref shapeType)
                    || IsShapeStart(ShapeType.groupbox, ref shapeType)
                    || IsShapeStart(ShapeType.label, ref shapeType)
                    || IsShapeStart(ShapeType.listbox, ref shapeType)
                    || IsShapeStart(ShapeType.optionbutton, ref shapeType)
                    || IsShapeStart(ShapeType.cell, ref shapeType)
                    || IsShapeStart(ShapeType.number, ref shapeType)
                    || IsShapeStart(ShapeType.hyperlink, ref shapeType)
                    || IsShapeStart(ShapeType.diagram, ref shapeType)
                    || IsShapeStart(ShapeType.comment, ref shapeType)
                    || IsShapeStart(ShapeType.title, ref shapeType)
                    || IsShapeStart(ShapeType.serie, ref shapeType)
                    || IsShapeStart(ShapeType.xaxis, ref shapeType)
                    || IsShapeStart(ShapeType.yaxis, ref shapeType)
                    || IsShapeStart(ShapeType.zaxis, ref shapeType)
                    || IsShapeStart(ShapeType.xsecondaryaxis, ref shapeType)
                    || IsShapeStart(ShapeType.ysecondaryaxis, ref shapeType)
                    || IsShapeStart(ShapeType.zsecondaryaxis, ref shapeType)
                    || IsShapeStart(ShapeType.text, ref shapeType)
                    || IsShapeStart(ShapeType.address, ref shapeType)
                    || IsShapeStart(ShapeType.screentip, ref shapeType)
                    || IsShapeStart(ShapeType.emailsubject, ref shapeType)
                    || IsShapeStart(ShapeType.table, ref shapeType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the tag content contains the full bracketed start tag for the kind, e.g.
        /// "&lt;cell&gt;" for ShapeType.cell. Unlike IsShapeEnd, this test leaves the nesting flag
        /// unchanged.
        /// </summary>
        internal bool IsShapeStart(ShapeType shapeType)
        {
            if ((IsTag() && this.mTagProperties.TagContent.IndexOf("<" + ShapeType2Tag(shapeType) + ">") > -1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The same 32-kind check as the ref overload, but it only reports whether any shape start
        /// tag is present and does not say which one.
        /// </summary>
        internal bool IsShapeStart()
        {
            if (IsTag())
            {
                if (IsShapeStart(ShapeType.shape)
                    || IsShapeStart(ShapeType.chartshape)
                    || IsShapeStart(ShapeType.group)
                    || IsShapeStart(ShapeType.textbox)
                    || IsShapeStart(ShapeType.wordart)
                    || IsShapeStart(ShapeType.autoshape)
                    || IsShapeStart(ShapeType.button)
                    || IsShapeStart(ShapeType.checkbox)
                    || IsShapeStart(ShapeType.dropdown)
                    || IsShapeStart(ShapeType.editbox)
                    || IsShapeStart(ShapeType.groupbox)
                    || IsShapeStart(ShapeType.label)
                    || IsShapeStart(ShapeType.listbox)
                    || IsShapeStart(ShapeType.optionbutton)
                    || IsShapeStart(ShapeType.cell)
                    || IsShapeStart(ShapeType.number)
                    || IsShapeStart(ShapeType.hyperlink)
                    || IsShapeStart(ShapeType.diagram)
                    || IsShapeStart(ShapeType.comment)
                    || IsShapeStart(ShapeType.title)
                    || IsShapeStart(ShapeType.serie)
                    || IsShapeStart(ShapeType.xaxis)
                    || IsShapeStart(ShapeType.yaxis)
                    || IsShapeStart(ShapeType.zaxis)
                    || IsShapeStart(ShapeType.xsecondaryaxis)
                    || IsShapeStart(ShapeType.ysecondaryaxis)
                    || IsShapeStart(ShapeType.zsecondaryaxis)
                    || IsShapeStart(ShapeType.text)
                    || IsShapeStart(ShapeType.address)
                    || IsShapeStart(ShapeType.screentip)
                    || IsShapeStart(ShapeType.emailsubject)
                    || IsShapeStart(ShapeType.table))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Building block of the ref overload above: shapeType1 is written only on a match, so the
        /// caller's value survives a miss.
        /// </summary>
        internal bool IsShapeStart(ShapeType shapeType, ref ShapeType shapeType1)
        {
            if ((IsTag() && this.mTagProperties.TagContent.IndexOf("<" + ShapeType2Tag(shapeType) + ">") > -1))
            {
                // Records the matched kind before returning, which lets the caller's || chain stop
                // with the answer already stored.
                shapeType1 = shapeType;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The same test as IsShapeStart(ShapeType.cell): it looks for "&lt;cell&gt;" exactly.
        /// </summary>
        internal bool IsCellStart()
        {
            if (IsTag() && this.mTagProperties.TagContent.IndexOf("<" + CELL + ">") > -1)
            {
                return true;
            }
            return false;
        }

        internal bool IsNameStart()
        {
            if (IsTag() && this.mTagProperties.TagContent.IndexOf("<" + NAME + ">") > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks for "&lt;text&gt;", the same tag that CreateShapeStartTag builds for
        /// ShapeType.text, so any text shape start also satisfies this test.
        /// </summary>
        internal bool IsHyperlinkTextStart()
        {
            if (IsTag() && this.mTagProperties.TagContent.IndexOf("<" + TEXT + ">") > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks the shape kinds in the same order as IsShapeStart and stops at the first end tag
        /// found. Because the single-kind overload updates the nesting flag on a match, calling
        /// this on "&lt;/group&gt;" sets IsNestingShape to true and on "&lt;/chartshape&gt;" sets
        /// it to false. An element with no matching end tag keeps its flag.
        /// </summary>
        internal bool IsShapeEnd()
        {
            if (IsTag())
            {
                if (IsShapeEnd(ShapeType.shape)
                    || IsShapeEnd(ShapeType.chartshape)
                    || IsShapeEnd(ShapeType.group)
                    || IsShapeEnd(ShapeType.textbox)
                    || IsShapeEnd(ShapeType.wordart)
                    || IsShapeEnd(ShapeType.autoshape)
                    || IsShapeEnd(ShapeType.button)
                    || IsShapeEnd(ShapeType.checkbox)
                    || IsShapeEnd(ShapeType.dropdown)
                    || IsShapeEnd(ShapeType.editbox)
                    || IsShapeEnd(ShapeType.groupbox)
                    || IsShapeEnd(ShapeType.label)
                    || IsShapeEnd(ShapeType.listbox)
                    || IsShapeEnd(ShapeType.optionbutton)
                    || IsShapeEnd(ShapeType.cell)
                    || IsShapeEnd(ShapeType.number)
                    || IsShapeEnd(ShapeType.hyperlink)
                    || IsShapeEnd(ShapeType.diagram)
                    || IsShapeEnd(ShapeType.comment)
                    || IsShapeEnd(ShapeType.title)
                    || IsShapeEnd(ShapeType.serie)
                    || IsShapeEnd(ShapeType.xaxis)
                    || IsShapeEnd(ShapeType.yaxis)
                    || IsShapeEnd(ShapeType.zaxis)
                    || IsShapeEnd(ShapeType.xsecondaryaxis)
                    || IsShapeEnd(ShapeType.ysecondaryaxis)
                    || IsShapeEnd(ShapeType.zsecondaryaxis)
                    || IsShapeEnd(ShapeType.text)
                    || IsShapeEnd(ShapeType.address)
                    || IsShapeEnd(ShapeType.screentip)
                    || IsShapeEnd(ShapeType.emailsubject)
                    || IsShapeEnd(ShapeType.table))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches for "&lt;/cell" without the closing "&gt;", unlike IsNameEnd and the shape
        /// tests, so it matches any tag content that contains that prefix.
        /// </summary>
        internal	bool IsCellEnd()
        {
            if (IsTag() && this.mTagProperties.TagContent.IndexOf("</" + CELL) > -1)
            {
                return true;
            }
            return false;
        }

        internal bool IsNameEnd()
        {
            if (IsTag() && this.mTagProperties.TagContent.IndexOf("</" + NAME + ">") > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror of IsHyperlinkTextStart: "&lt;/text&gt;" is also the end tag that
        /// CreateShapeEndTag builds for ShapeType.text.
        /// </summary>
        internal bool IsHyperlinkTextEnd()
        {
            if (IsTag() && this.mTagProperties.TagContent.IndexOf("</" + TEXT + ">") > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps each shape kind to its bare tag name. ShapeType.empty and any unlisted value give
        /// "", which becomes "&lt;&gt;" or "&lt;/&gt;" in the builders and in the search text.
        /// Tag2ShapeType below is its inverse for every non-empty kind listed here, e.g.
        /// ShapeType.title maps to "title" and back.
        /// </summary>
        internal static string ShapeType2Tag(ShapeType shapeType)
        {
            switch (shapeType)
            {
                case ShapeType.shape:
                    return SHAPE;
                case ShapeType.table:
                    return TABLE;
                case ShapeType.text:
                    return TEXT;
                case ShapeType.address:
                    return ADDRESS;
                case ShapeType.screentip:
                    return SCREENTIP;
                case ShapeType.emailsubject:
                    return EMAILSUBJECT;
                case ShapeType.chartshape:
                    return CHART;
                case ShapeType.group:
                    return GROUP;
                case ShapeType.wordart:
                    return WORDART;
                case ShapeType.comment:
                    return COMMENT;
                case ShapeType.autoshape:
                    return AUTOSHAPE;
                case ShapeType.button:
                    return BUTTONCONTROL;
                case ShapeType.checkbox:
                    return CHECKBOX;
                case ShapeType.dropdown:
                    return DROPDOWN;
                case ShapeType.editbox:
                    return EDITBOX;
                case ShapeType.groupbox:
                    return GROUPBOX;
                case ShapeType.label:
                    return LABEL;
                case ShapeType.listbox:
                    return LISTBOX;
                case ShapeType.optionbutton:
                    return OPTIONBOX;
                case ShapeType.cell:
                    return CELL;
                case ShapeType.number:
                    return NUMBER;
                case ShapeType.hyperlink:
                    return HYPERLINK;
                case ShapeType.diagram:
                    return DIAGRAM;
                case ShapeType.title:
                    return CHARTTITLE;
                case ShapeType.serie:
                    return SERIES;
                case ShapeType.xaxis:
                    return XAXISTITLE;
                case ShapeType.yaxis:
                    return YAXISTITLE;
                case ShapeType.zaxis:
                    return ZAXISTITLE;
                case ShapeType.xsecondaryaxis:
                    return XSECONDARYAXISTITLE;
                case ShapeType.ysecondaryaxis:
                    return YSECONDARYAXISTITLE;
                case ShapeType.zsecondaryaxis:
                    return ZSECONDARYAXISTITLE;
                case ShapeType.textbox:
                    return TEXTBOX;
                case ShapeType.empty:
                default:
                    return "";
            }
        }

        /// <summary>
        /// Worksheet counterpart of ShapeType2Tag; empty or unlisted values give "".
        /// </summary>
        internal static string WorkSheetType2Tag(WorkSheetType workSheetType)
        {
            switch (workSheetType)
            {
                case WorkSheetType.worksheet:
                    return WORKSHEET;
                case WorkSheetType.chartsheet:
                    return CHARTSHEET;
                case WorkSheetType.empty:
                default:
                    return "";
            }
        }

        /// <summary>
        /// The search includes both "&lt;/" and "&gt;", e.g. ShapeType.group looks for
        /// "&lt;/group&gt;". A match also records whether the closed shape was a group, so this
        /// test changes state. Whichever matching call runs last decides IsNestingShape.
        /// </summary>
        internal bool IsShapeEnd(ShapeType shapeType)
        {
            if (IsTag()
                && this.mTagProperties.TagContent.IndexOf("</" + ShapeType2Tag(shapeType) + ">") > -1)
            {
                // Only a group end sets the flag; every other matched kind clears it, even if it
                // was set earlier through IsNestingShape.
                if (shapeType == ShapeType.group)
                {
                    mIsNestingShape = true;
                }
                else
                {
                    mIsNestingShape = false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds "&lt;kind&gt;" from ShapeType2Tag, which is exactly the text IsShapeStart
        /// searches for; e.g. ShapeType.xsecondaryaxis gives "&lt;xsecondaryaxis&gt;".
        /// </summary>
        internal static EDocElement CreateShapeStartTag(ShapeType shapeType)
        {
            TagProperties tagProperties = new TagPropertiesClass();
            tagProperties.TagContent = "<" + ShapeType2Tag(shapeType) + ">";
            return new EDocElement(tagProperties);
        }

        internal static EDocElement CreateShapeEndTag(ShapeType shapeType)
        {
            TagProperties tagProperties = new TagPropertiesClass();
            tagProperties.TagContent = "</" + ShapeType2Tag(shapeType) + ">";
            return new EDocElement(tagProperties);
        }

        /// <summary>
        /// A narrower map than ShapeType2Tag: only cell, number and hyperlink have names here.
        /// Every other kind returns "", including shape kinds that ShapeType2Tag does name.
        /// </summary>
        internal static string CellType2Tag(ShapeType cellType)
        {
            switch (cellType)
            {
                case ShapeType.cell:
                    return CELL;
                case ShapeType.number:
                    return NUMBER;
                case ShapeType.hyperlink:
                    return HYPERLINK;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Like IsWorkSheetStart() but for the given sheet kind, e.g. WorkSheetType.chartsheet
        /// searches for "&lt;chartsheet"; the search text has no closing "&gt;".
        /// </summary>
        internal bool IsWorkSheetStart(WorkSheetType worksheetType)
        {
            if (IsTag() && this.mTagProperties.TagContent.IndexOf("<" + WorkSheetType2Tag(worksheetType)) > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes a bare name without brackets and matches it exactly and case-sensitively, as a C#
        /// string switch does. "Cell", "&lt;cell&gt;" and null all fall to the default and give
        /// ShapeType.empty.
        /// </summary>
        internal static ShapeType Tag2ShapeType(string tag)
        {
			switch (tag)
			{
				case GROUP:
					return ShapeType.group;
				case WORDART:
					return ShapeType.wordart;
				case SHAPE:
					return ShapeType.shape;
				case TABLE:
					return ShapeType.table;
				case TEXT:
					return ShapeType.text;
				case ADDRESS:
					return ShapeType.address;
				case SCREENTIP:
					return ShapeType.screentip;
				case EMAILSUBJECT:
					return ShapeType.emailsubject;
				case CHART:
					return ShapeType.chartshape;
				case COMMENT:
					return ShapeType.comment;
				case AUTOSHAPE:
					return ShapeType.autoshape;
				case BUTTONCONTROL:
					return ShapeType.button;
				case CHECKBOX:
					return ShapeType.checkbox;
				case DROPDOWN:
					return ShapeType.dropdown;
				case EDITBOX:
					return ShapeType.editbox;
				case GROUPBOX:
					return ShapeType.groupbox;
				case LABEL:
					return ShapeType.label;
				case LISTBOX:
					return ShapeType.listbox;
				case OPTIONBOX:
					return ShapeType.optionbutton;
				case CELL:
					return ShapeType.cell;
				case NUMBER:
					return ShapeType.number;
				case HYPERLINK:
					return ShapeType.hyperlink;
				case DIAGRAM:
					return ShapeType.diagram;
				case CHARTTITLE:
					return ShapeType.title;
				case SERIES:
					return ShapeType.serie;
				case XAXISTITLE:
					return ShapeType.xaxis;
				case YAXISTITLE:
					return ShapeType.yaxis;
				case ZAXISTITLE:
					return ShapeType.zaxis;
				case XSECONDARYAXISTITLE:
					return ShapeType.xsecondaryaxis;
				case YSECONDARYAXISTITLE:
					return ShapeType.ysecondaryaxis;
				case ZSECONDARYAXISTITLE:
					return ShapeType.zsecondaryaxis;
				case TEXTBOX:
					return ShapeType.textbox;
				// Unmatched names leave the switch here and end in ShapeType.empty.
				default:
					break;
			}
            return ShapeType.empty;
        }

        /// <summary>
        /// Searches for "&lt;/" plus the sheet name, without the closing "&gt;".
        /// </summary>
        internal bool IsWorkSheetEnd(WorkSheetType worksheetType)
        {
            if (IsTag() && this.mTagProperties.TagContent.IndexOf("</" + WorkSheetType2Tag(worksheetType)) > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inverse of WorkSheetType2Tag for its two named kinds; any other string, including null,
        /// gives WorkSheetType.empty.
        /// </summary>
        internal static WorkSheetType Tag2WorkSheetType(string tag)
        {
			switch (tag)
			{
				case WORKSHEET:
					return WorkSheetType.worksheet;
				case CHARTSHEET:
					return WorkSheetType.chartsheet;
				default:
					break;
			}
            return WorkSheetType.empty;
        }
    }
}
