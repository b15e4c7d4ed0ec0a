using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.OfficeCore.Shared
{
    /// <summary>
    /// The character formatting of a &lt;cf&gt; tag: font, size, colour, underline and the
    /// on/off attributes. An attribute the tag does not state is ffvDEFAULT (on/off attributes),
    /// UnderlineDontCare, Color.Empty, size 0 or an empty font name, and is not written back
    /// into a tag.
    /// </summary>
    public class FormattingWrapper
    {
        private const string FORMATTING_TAG = "cf";
        private const string FONT = "font";
        private const string SIZE = "size";
        private const string COLOUR = "color";
        private const string BOLD = "bold";
        private const string ITALIC = "italic";
        private const string UNDERLINE = "underline";
        private const string STRIKETHROUGH = "strikethrough";
        private const string SUBSCRIPT = "subscript";
        private const string SUPERSCRIPT = "superscript";

        // Excel's XlUnderlineStyle values.
        private const int UNDERLINE_STYLE_NONE = -4142;
        private const int UNDERLINE_STYLE_SINGLE = 2;
        private const int UNDERLINE_STYLE_DOUBLE = -4119;
        private const int UNDERLINE_STYLE_SINGLE_ACCOUNTING = 4;
        private const int UNDERLINE_STYLE_DOUBLE_ACCOUNTING = 5;

        protected ffValue mBold = ffValue.ffvDEFAULT;
        protected ffValue mItalic = ffValue.ffvDEFAULT;
        protected ffValue mStrikethrough = ffValue.ffvDEFAULT;
        protected ffValue mSubscript = ffValue.ffvDEFAULT;
        protected ffValue mSuperscript = ffValue.ffvDEFAULT;
        protected UnderlineType mUnderlineEx = UnderlineType.UnderlineDontCare;
        protected Color mColour = Color.Empty;
        protected float mSize = 0;
        protected string mFontName = "";

        public FormattingWrapper()
        {
        }

        /// <summary>Reads the attributes of a formatting start tag such as &lt;cf font="Arial" bold="on"&gt;.</summary>
        public FormattingWrapper(string cfTag)
        {
            if (cfTag == null || cfTag.IndexOf("<" + FORMATTING_TAG) < 0)
            {
                return;
            }
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(ToSingleElement(cfTag), XmlNodeType.Element, null);
                reader.Read();
                mFontName = XmlParsingHelper.ReadStringAttribute(reader, FONT);
                mSize = XmlParsingHelper.ReadFloatAttribute(reader, SIZE);
                mColour = XmlParsingHelper.ReadColourAttribute(reader, COLOUR);
                mBold = XmlParsingHelper.ReadBooleanAttribute(reader, BOLD);
                mItalic = XmlParsingHelper.ReadBooleanAttribute(reader, ITALIC);
                mStrikethrough = XmlParsingHelper.ReadBooleanAttribute(reader, STRIKETHROUGH);
                mSubscript = XmlParsingHelper.ReadBooleanAttribute(reader, SUBSCRIPT);
                mSuperscript = XmlParsingHelper.ReadBooleanAttribute(reader, SUPERSCRIPT);
                switch (XmlParsingHelper.ReadBooleanAttribute(reader, UNDERLINE))
                {
                    case ffValue.ffvON:
                        mUnderlineEx = UnderlineType.UnderlineSingle;
                        break;
                    case ffValue.ffvOFF:
                        mUnderlineEx = UnderlineType.UnderlineNone;
                        break;
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Makes a closed element of the tag. Two merged tags may state an attribute twice; the
        /// later one wins, as it does in GetOverwritedByFormatting.
        /// </summary>
        private static string ToSingleElement(string cfTag)
        {
            Match name = Regex.Match(cfTag, "<\\s*([^\\s/>]+)");
            StringBuilder element = new StringBuilder("<" + name.Groups[1].Value);
            MatchCollection attributes = Regex.Matches(cfTag, "([\\w:-]+)\\s*=\\s*\"([^\"]*)\"");
            for (int i = 0; i < attributes.Count; i++)
            {
                bool stated = false;
                for (int j = i + 1; j < attributes.Count && !stated; j++)
                {
                    stated = attributes[j].Groups[1].Value == attributes[i].Groups[1].Value;
                }
                if (!stated)
                {
                    element.Append(" ").Append(attributes[i].Value);
                }
            }
            return element.Append("/>").ToString();
        }

        #region properties

        public ffValue Bold
        {
            get { return mBold; }
            set { mBold = value; }
        }

        public ffValue Italic
        {
            get { return mItalic; }
            set { mItalic = value; }
        }

        public ffValue Strikethrough
        {
            get { return mStrikethrough; }
            set { mStrikethrough = value; }
        }

        public ffValue Subscript
        {
            get { return mSubscript; }
            set { mSubscript = value; }
        }

        public ffValue Superscript
        {
            get { return mSuperscript; }
            set { mSuperscript = value; }
        }

        public UnderlineType UnderlineEx
        {
            get { return mUnderlineEx; }
            set { mUnderlineEx = value; }
        }

        public Color Colour
        {
            get { return mColour; }
            set { mColour = value; }
        }

        public float Size
        {
            get { return mSize; }
            set { mSize = value; }
        }

        public string FontName
        {
            get { return mFontName; }
            set { mFontName = value == null ? "" : value; }
        }

        #endregion

        public FormattingWrapper Clone()
        {
            FormattingWrapper clone = new FormattingWrapper();
            clone.mBold = mBold;
            clone.mItalic = mItalic;
            clone.mStrikethrough = mStrikethrough;
            clone.mSubscript = mSubscript;
            clone.mSuperscript = mSuperscript;
            clone.mUnderlineEx = mUnderlineEx;
            clone.mColour = mColour;
            clone.mSize = mSize;
            clone.mFontName = mFontName;
            return clone;
        }

        /// <summary>
        /// The attributes of the formatting tag, each with a leading space (" font=\"Arial\" bold=\"on\""),
        /// or "" when nothing is stated.
        /// </summary>
        public string GetCfAttributes()
        {
            StringBuilder attributes = new StringBuilder();
            if (mFontName.Length > 0)
            {
                AppendAttribute(attributes, FONT, mFontName);
            }
            if (mSize > 0)
            {
                AppendAttribute(attributes, SIZE, mSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            if (!mColour.IsEmpty)
            {
                AppendAttribute(attributes, COLOUR, ConversionHelper.Colour2Uint(mColour).ToString("X6"));
            }
            AppendAttribute(attributes, BOLD, mBold);
            AppendAttribute(attributes, ITALIC, mItalic);
            if (mUnderlineEx == UnderlineType.UnderlineSingle)
            {
                AppendAttribute(attributes, UNDERLINE, "on");
            }
            AppendAttribute(attributes, STRIKETHROUGH, mStrikethrough);
            AppendAttribute(attributes, SUBSCRIPT, mSubscript);
            AppendAttribute(attributes, SUPERSCRIPT, mSuperscript);
            return attributes.ToString();
        }

        /// <summary>ffvApplies, an attribute that applies to the text (see Object2Value), is written as on.</summary>
        private static void AppendAttribute(StringBuilder attributes, string name, ffValue value)
        {
            if (value == ffValue.ffvON || value == ffValue.ffvApplies)
            {
                AppendAttribute(attributes, name, "on");
            }
            else if (value == ffValue.ffvOFF)
            {
                AppendAttribute(attributes, name, "off");
            }
        }

        private static void AppendAttribute(StringBuilder attributes, string name, string value)
        {
            attributes.Append(" ").Append(name).Append("=\"").Append(SecurityElementEscape(value)).Append("\"");
        }

        private static string SecurityElementEscape(string value)
        {
            return System.Security.SecurityElement.Escape(value);
        }

        /// <summary>
        /// What differs from the default formatting: attributes that are off (the default) are no
        /// longer stated, nor is black; font and size stay.
        /// </summary>
        public FormattingWrapper GetDeltaToDefaultFormatting()
        {
            FormattingWrapper delta = Clone();
            delta.mBold = GetDeltaToDefault(mBold);
            delta.mItalic = GetDeltaToDefault(mItalic);
            delta.mStrikethrough = GetDeltaToDefault(mStrikethrough);
            delta.mSubscript = GetDeltaToDefault(mSubscript);
            delta.mSuperscript = GetDeltaToDefault(mSuperscript);
            if (ConversionHelper.Colour2Uint(mColour) == 0)
            {
                delta.mColour = Color.Empty;
            }
            return delta;
        }

        private static ffValue GetDeltaToDefault(ffValue value)
        {
            return value == ffValue.ffvOFF ? ffValue.ffvDEFAULT : value;
        }

        /// <summary>
        /// The attributes of this formatting that differ from <paramref name="formatting"/>; the
        /// equal ones are not stated.
        /// </summary>
        public FormattingWrapper GetFormattingDelta(FormattingWrapper formatting)
        {
            FormattingWrapper delta = new FormattingWrapper();
            delta.mBold = mBold != formatting.mBold ? mBold : ffValue.ffvDEFAULT;
            delta.mItalic = mItalic != formatting.mItalic ? mItalic : ffValue.ffvDEFAULT;
            delta.mStrikethrough = mStrikethrough != formatting.mStrikethrough ? mStrikethrough : ffValue.ffvDEFAULT;
            delta.mSubscript = mSubscript != formatting.mSubscript ? mSubscript : ffValue.ffvDEFAULT;
            delta.mSuperscript = mSuperscript != formatting.mSuperscript ? mSuperscript : ffValue.ffvDEFAULT;
            delta.mUnderlineEx = mUnderlineEx != formatting.mUnderlineEx ? mUnderlineEx : UnderlineType.UnderlineDontCare;
            delta.mColour = mColour != formatting.mColour ? mColour : Color.Empty;
            delta.mSize = mSize != formatting.mSize ? mSize : 0;
            delta.mFontName = mFontName != formatting.mFontName ? mFontName : "";
            return delta;
        }

        /// <summary>
        /// This formatting with every attribute that <paramref name="formatting"/> states put over
        /// it, as an inner tag overrides the tag around it.
        /// </summary>
        public FormattingWrapper GetOverwritedByFormatting(FormattingWrapper formatting)
        {
            FormattingWrapper result = Clone();
            result.mBold = Overwrite(mBold, formatting.mBold);
            result.mItalic = Overwrite(mItalic, formatting.mItalic);
            result.mStrikethrough = Overwrite(mStrikethrough, formatting.mStrikethrough);
            result.mSubscript = Overwrite(mSubscript, formatting.mSubscript);
            result.mSuperscript = Overwrite(mSuperscript, formatting.mSuperscript);
            if (formatting.mUnderlineEx != UnderlineType.UnderlineDontCare)
            {
                result.mUnderlineEx = formatting.mUnderlineEx;
            }
            if (!formatting.mColour.IsEmpty)
            {
                result.mColour = formatting.mColour;
            }
            if (formatting.mSize > 0)
            {
                result.mSize = formatting.mSize;
            }
            if (formatting.mFontName.Length > 0)
            {
                result.mFontName = formatting.mFontName;
            }
            return result;
        }

        private static ffValue Overwrite(ffValue value, ffValue overValue)
        {
            return (overValue == ffValue.ffvON || overValue == ffValue.ffvOFF) ? overValue : value;
        }

        #region conversions of Office values

        /// <summary>
        /// A bool, or an Office tri-state number (0 off, otherwise on): on gives ffvON, off
        /// ffvDontCare, as an attribute that is off needs no tag; anything else does not apply.
        /// </summary>
        public static ffValue Object2Value(object value)
        {
            if (value is bool)
            {
                return (bool)value ? ffValue.ffvON : ffValue.ffvDontCare;
            }
            if (value is int || value is short || value is double)
            {
                return Convert.ToDouble(value) != 0 ? ffValue.ffvON : ffValue.ffvDontCare;
            }
            return ffValue.ffvDoesNotApplies;
        }

        public static bool Value2Bool(ffValue value)
        {
            return value == ffValue.ffvON;
        }

        /// <summary>An XlUnderlineStyle number or a bool; DBNull (mixed) gives MultipleFormattingsInSelection.</summary>
        public static UnderlineType Object2UnderlineType(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return UnderlineType.UnderlineMultipleFormattingsInSelection;
            }
            if (value is bool)
            {
                return (bool)value ? UnderlineType.UnderlineSingle : UnderlineType.UnderlineNone;
            }
            try
            {
                switch (Convert.ToInt32(value))
                {
                    case UNDERLINE_STYLE_NONE:
                        return UnderlineType.UnderlineNone;
                    case UNDERLINE_STYLE_SINGLE:
                    case UNDERLINE_STYLE_DOUBLE:
                    case UNDERLINE_STYLE_SINGLE_ACCOUNTING:
                    case UNDERLINE_STYLE_DOUBLE_ACCOUNTING:
                        return UnderlineType.UnderlineSingle;
                }
            }
            catch (Exception)
            {
            }
            return UnderlineType.UnderlineDontCare;
        }

        /// <summary>The XlUnderlineStyle number for an underline; an unstated one is none.</summary>
        public static int UnderlineType2Int(UnderlineType underlineType)
        {
            switch (underlineType)
            {
                case UnderlineType.UnderlineSingle:
                case UnderlineType.UnderlineMultipleFormattingsInSelection:
                    return UNDERLINE_STYLE_SINGLE;
                default:
                    return UNDERLINE_STYLE_NONE;
            }
        }

        #endregion
    }
}
