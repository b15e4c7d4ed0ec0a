/*
 * Wraps one framework payload (a tag, a text run or custom info) and records which kind it holds
 * in mDocElementType, so the other two payload fields stay unset. Static factories build text
 * elements and the internal markup tags as plain strings, such as "<cf…>", "</cf>", "<sr/>",
 * "<br/>" and "&#x…;". The Is… predicates classify an element by its type and by substrings of
 * TagContent. ApplyEdges, ApplyTagHandling and AppyDisplayText change the wrapped TagProperties in
 * place using that classification. SendOut then passes the payload to the matching IEvents
 * callback.
 */
using System;
using System.Xml;

using Drarovex.Filters.PlugIns.OfficeCore.Shared;

namespace Drarovex.Filters.PlugIns.OfficeCore.DocElements {
    /// <summary>
    /// Specifies base of a docelement.
    /// </summary>
    public class DocElement {
        #region Constants
        /// <summary>
        /// These pieces are joined by string concatenation both to build the internal tags and to
        /// detect them, so changing one changes creation and recognition together.
        /// </summary>
        protected const string TAG_START = "<";
        protected const string TAG_END = ">";
        protected const string TAG_CLOSING_SYMBOL = "/";
        protected const string FORMATTING = "cf";
        /// <summary>
        /// Both line endings count as a paragraph break in IsParagraphBreak, but
        /// CreateParagraphBreak only ever produces "\r\n".
        /// </summary>
        protected const string PAGE_BREAK_N = "\n";
        protected const string PAGE_BREAK_R_N = "\r\n";
        protected const string SR = "sr";
        protected const string BR = "br";
        /// <summary>
        /// Together with the "x{0:x}" format used below, these give a hexadecimal character
        /// reference; for example, code 255 becomes "&amp;#xff;".
        /// </summary>
        protected const string PRIVATE_UNICODE_CHARACTER_START = "&#";
        protected const string PRIVATE_UNICODE_CHARACTER_END = ";";
        /// <summary>
        /// Set only by the constructors and never changed afterwards, so it decides which of the
        /// three payload fields the getters and SendOut use.
        /// </summary>
        protected DocElementType mDocElementType;
        protected Drarovex.Interop.FilterFrameworkComApi.TagProperties mTagProperties;
        protected Drarovex.Interop.FilterFrameworkComApi.TextProperties mTextProperties;
        protected Drarovex.Interop.FilterFrameworkComApi.CustomInfoProperties mCustomInfoProperties;
        #endregion

        #region static creation methods.
        /// <summary>
        /// The attribute string is appended directly after "cf", so any space separating it from
        /// the tag name has to come from GetCfAttributes itself.
        /// </summary>
        public static DocElement CreateFormattingStartTag(FormattingWrapper formattingWrapper) {
            Drarovex.Interop.FilterFrameworkComApi.TagProperties tagProperties = new Drarovex.Interop.FilterFrameworkComApi.TagProperties();
            tagProperties.TagContent = TAG_START + FORMATTING + formattingWrapper.GetCfAttributes() + TAG_END;
            return new DocElement(tagProperties);
        }

        public static DocElement CreateFormattingEndTag() {
            Drarovex.Interop.FilterFrameworkComApi.TagProperties tagProperties = new Drarovex.Interop.FilterFrameworkComApi.TagProperties();
            tagProperties.TagContent = TAG_START + TAG_CLOSING_SYMBOL + FORMATTING + TAG_END;
            return new DocElement(tagProperties);
        }

        /// <summary>
        /// The text is stored as given; an empty string gives an element for which IsEmptyText is
        /// true.
        /// </summary>
        public static DocElement CreateText(string text) {
            Drarovex.Interop.FilterFrameworkComApi.TextProperties textProperties = new Drarovex.Interop.FilterFrameworkComApi.TextProperties();
            textProperties.Text = text;
            return new DocElement(textProperties);
        }

        /// <summary>
        /// A paragraph break is a text element holding "\r\n", not a tag, so IsText and
        /// IsParagraphBreak are both true for it.
        /// </summary>
        public static DocElement CreateParagraphBreak() {
            Drarovex.Interop.FilterFrameworkComApi.TextProperties textProperties = new Drarovex.Interop.FilterFrameworkComApi.TextProperties();
            textProperties.Text = PAGE_BREAK_R_N;
            return new DocElement(textProperties);
        }

        /// <summary>
        /// "&lt;sr/&gt;" ends with "/&gt;", which is what makes IsStandaloneTag true for it.
        /// </summary>
        public static DocElement CreateSoftReturnStandaloneTag() {
            Drarovex.Interop.FilterFrameworkComApi.TagProperties tagProperties = new Drarovex.Interop.FilterFrameworkComApi.TagProperties();
            tagProperties.TagContent = TAG_START + SR + TAG_CLOSING_SYMBOL + TAG_END;
            return new DocElement(tagProperties);
        }
        public static DocElement CreateParagraphBreakStandaloneTag() {
            Drarovex.Interop.FilterFrameworkComApi.TagProperties tagProperties = new Drarovex.Interop.FilterFrameworkComApi.TagProperties();
            tagProperties.TagContent = TAG_START + BR + TAG_CLOSING_SYMBOL + TAG_END;
            return new DocElement(tagProperties);
        }
        /// <summary>
        /// The hex digits are lower-case and unpadded: 255 gives "&amp;#xff;" and 10 gives
        /// "&amp;#xa;". The result has no "&lt;" or "/&gt;", so the standalone check has to test
        /// for it separately.
        /// </summary>
        public static DocElement CreatePrivateUnicodeCharacterStandaloneTag(int unicodeCode) {
            Drarovex.Interop.FilterFrameworkComApi.TagProperties tagProperties = new Drarovex.Interop.FilterFrameworkComApi.TagProperties();
            tagProperties.TagContent = PRIVATE_UNICODE_CHARACTER_START + string.Format("x{0:x}", unicodeCode) + PRIVATE_UNICODE_CHARACTER_END;
            return new DocElement(tagProperties);
        }
        #endregion

        #region Constructors & destructor
        public DocElement(Drarovex.Interop.FilterFrameworkComApi.TextProperties textProperties) {
            mTextProperties = textProperties;
            mDocElementType = DocElementType.TextProperties;
        }
        public DocElement(Drarovex.Interop.FilterFrameworkComApi.TagProperties tagProperties) {
            mTagProperties = tagProperties;
            mDocElementType = DocElementType.TagProperties;
        }
        public DocElement(Drarovex.Interop.FilterFrameworkComApi.CustomInfoProperties customInfoProperties) {
            mCustomInfoProperties = customInfoProperties;
            mDocElementType = DocElementType.CustomInfo;
        }
        /// <summary>
        /// Leaves every payload null and mDocElementType at its enum default.
        /// </summary>
        protected DocElement() {
        }
        #endregion

        #region Public properties
        public Drarovex.Interop.FilterFrameworkComApi.TagProperties TagProperties {
            get {
                return mTagProperties;
            }
        }
        public Drarovex.Interop.FilterFrameworkComApi.TextProperties TextProperties {
            get {
                return mTextProperties;
            }
        }
        public Drarovex.Interop.FilterFrameworkComApi.CustomInfoProperties CustomInfoProperties {
            get {
                return mCustomInfoProperties;
            }
        }
        public DocElementType DocElementType { get { return mDocElementType; } }
        #endregion

        #region Public methods
        public bool IsText() {
            if (mDocElementType == DocElementType.TextProperties) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads Text.Length directly, so the text payload must have a non-null Text when this is
        /// called; IsNotEmptyText below has the same requirement.
        /// </summary>
        public bool IsEmptyText() {
            if (mDocElementType == DocElementType.TextProperties && mTextProperties.Text.Length == 0) {
                return true;
            }
            return false;
        }
        public bool IsNotEmptyText() {
            if (mDocElementType == DocElementType.TextProperties && mTextProperties.Text.Length > 0) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The whole text must equal a line ending exactly; a run such as "abc\r\n" is not a
        /// paragraph break.
        /// </summary>
        public bool IsParagraphBreak() {
            if (IsText()) {
                if (mTextProperties.Text == PAGE_BREAK_R_N || mTextProperties.Text == PAGE_BREAK_N) {
                    return true;
                }
            }
            return false;
        }
        public bool IsTag() {
            if (mDocElementType == DocElementType.TagProperties) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Any tag that matches none of the five internal patterns counts as external.
        /// </summary>
        public bool IsExternalTag() {
            if (IsTag() && !IsInternalTag()) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// These five patterns correspond to what the static factories emit, so elements those
        /// factories created classify as internal.
        /// </summary>
        public bool IsInternalTag() {
            if (IsTag()) {
                if (IsFormattingStart() || IsFormattingEnd() || IsSoftReturnStandaloneTag() || IsParagraphBreakStandaloneTag() || IsPrivateUnicodeCharacterStandaloneTag()) {
                    return true;
                }
            }
            return false;
        }
        public bool IsStandaloneTag() {
            // True for self-closed tags such as "<sr/>" and "<br/>".
            if (IsTag() && mTagProperties.TagContent.EndsWith(TAG_CLOSING_SYMBOL + TAG_END)) {
                return true;
            }
            // A character reference such as "&#xff;" has no "/>", so it needs its own check.
            if (IsPrivateUnicodeCharacterStandaloneTag()) {
                return true;
            }
            return false;
        }
        public bool IsStartTag() {
            // Anything that neither begins with "</" nor ends with "/>" is treated as a start tag,
            // and "&#xff;" also passes this test. For that reason, ApplyEdges checks
            // IsStandaloneTag first.
            if (IsTag() && !mTagProperties.TagContent.StartsWith(TAG_START + TAG_CLOSING_SYMBOL) && !mTagProperties.TagContent.EndsWith(TAG_CLOSING_SYMBOL + TAG_END)) {
                return true;
            }
            return false;
        }
        public bool IsEndTag() {
            if (IsTag() && mTagProperties.TagContent.StartsWith(TAG_START + TAG_CLOSING_SYMBOL)) {
                return true;
            }
            return false;
        }
        public bool IsFormattingStart() {
            // "</cf>" does not contain "<cf" because of the "/" between them, so an end tag never
            // counts as a formatting start.
            if (IsTag() && mTagProperties.TagContent.IndexOf(TAG_START + FORMATTING) >= 0) {
                return true;
            }
            return false;
        }
        public bool IsFormattingEnd() {
            if (IsTag() && mTagProperties.TagContent.IndexOf(TAG_START + TAG_CLOSING_SYMBOL + FORMATTING) >= 0) {
                return true;
            }
            return false;
        }
        public bool IsSoftReturnStandaloneTag() {
            if (IsTag() && mTagProperties.TagContent.IndexOf(TAG_START + SR + TAG_CLOSING_SYMBOL + TAG_END) >= 0) {
                return true;
            }
            return false;
        }
        public bool IsParagraphBreakStandaloneTag() {
            // Matches any tag containing "<br", not just the exact "<br/>".
            if (IsTag() && mTagProperties.TagContent.IndexOf(TAG_START + BR) >= 0) {
                return true;
            }
            return false;
        }
        public bool IsPrivateUnicodeCharacterStandaloneTag() {
            if (IsTag() && mTagProperties.TagContent.IndexOf(PRIVATE_UNICODE_CHARACTER_START) >= 0) {
                return true;
            }
            return false;
        }
        public bool IsCustomInfo() {
            if (mDocElementType == DocElementType.CustomInfo) {
                return true;
            }
            return false;
        }
        public bool HasDisplayFormatting() {
            if (IsTag() && mTagProperties.Formatting != null) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Non-tag elements give an empty string, so the string helpers below return empty results
        /// for them.
        /// </summary>
        public string GetTagString() {
            if (IsTag()) {
                return mTagProperties.TagContent;
            }
            return "";
        }
        public string GetTagInternalString() {
            string internalString = GetTagString();
            // Every "<", ">" and "/" is removed wherever it occurs, so "</cf>" and "<cf>" both
            // become "cf", and "<sr/>" becomes "sr".
            internalString = internalString.Replace(TAG_START, "");
            internalString = internalString.Replace(TAG_END, "");
            internalString = internalString.Replace(TAG_CLOSING_SYMBOL, "");
            return internalString;
        }
        public string GetTagName() {
            string tagName = "";
            XmlTextReader xmlReader = null;
            try {
                // Removing all "/" characters turns end and self-closed tags into start tags that
                // the reader can parse: "</cf>" becomes "<cf>" and yields the name "cf".
                string xmlString = GetTagString().Replace(TAG_CLOSING_SYMBOL, "");
                // Fragment mode with XmlNodeType.Element lets a lone start tag be read without an
                // enclosing document.
                xmlReader = new XmlTextReader(xmlString, System.Xml.XmlNodeType.Element, null);
                xmlReader.Read();
                // Any parse failure is swallowed and leaves tagName as "", and the finally block
                // closes the reader on both paths.
                tagName = xmlReader.Name;
            }
            catch {
            }
            finally {
                if (xmlReader != null) {
                    xmlReader.Close();
                }
            }
            return tagName;
        }
        /// <summary>
        /// Only "&amp;#" and ";" are stripped, so "&amp;#xff;" yields "xff" with the "x" prefix
        /// kept.
        /// </summary>
        public string GetPrivateUnicodeCharacterCodeString() {
            if (!IsPrivateUnicodeCharacterStandaloneTag()) {
                return "";
            }
            string tagString = GetTagString();
            if (tagString == null || tagString.Length == 0) {
                return "";
            }

            tagString = tagString.Replace(PRIVATE_UNICODE_CHARACTER_START, "");
            tagString = tagString.Replace(PRIVATE_UNICODE_CHARACTER_END, "");
            return tagString;
        }
        /// <summary>
        /// Removes the "x" from the code string and parses the rest as hex: "&amp;#xff;" gives
        /// "xff", then "ff", then 255. A non-reference or an unparsable code returns 0, which
        /// cannot be told apart from a real code of 0.
        /// </summary>
        public int GetPrivateUnicodeCharacterCode() {
            int unicodeCharacterCode = 0;
            if (!IsPrivateUnicodeCharacterStandaloneTag()) {
                return unicodeCharacterCode;
            }

            string tagString = GetTagString();
            if (tagString == null || tagString.Length == 0) {
                return unicodeCharacterCode;
            }
            tagString = GetPrivateUnicodeCharacterCodeString();
            tagString = tagString.Replace("x", "");
            try {
                unicodeCharacterCode = System.Int32.Parse(tagString, System.Globalization.NumberStyles.HexNumber);
            }
            catch {
            }
            return unicodeCharacterCode;
        }
        /// <summary>
        /// The checks are mutually exclusive through mDocElementType; an element built by the
        /// protected constructor matches none of them and sends nothing.
        /// </summary>
        public void SendOut(Drarovex.Interop.FilterFrameworkComApi.IEvents output) {
            if (IsTag()) {
                output.Tag(mTagProperties);
                
            }
            else if (IsText()) {
                output.Text(mTextProperties);
            }
            else if (IsCustomInfo()) {
                output.CustomInfo(mCustomInfoProperties);
            }
        }
        /// <summary>
        /// Standalone tags sit beside text on both edges, start tags open inward on their end edge,
        /// and end tags close inward on their start edge. Tags that fit none of these keep their
        /// existing edges.
        /// </summary>
        public void ApplyEdges() {
            if (!IsTag()) {
                return;
            }
            if (IsStandaloneTag()) {
                mTagProperties.StartEdge = Drarovex.Interop.FilterFrameworkComApi.ffTagEdge.ffTagEdgeBeside;
                mTagProperties.EndEdge = Drarovex.Interop.FilterFrameworkComApi.ffTagEdge.ffTagEdgeBeside;
            }
            else if (IsStartTag()) {
                mTagProperties.StartEdge = Drarovex.Interop.FilterFrameworkComApi.ffTagEdge.ffTagEdgeBeside;
                mTagProperties.EndEdge = Drarovex.Interop.FilterFrameworkComApi.ffTagEdge.ffTagEdgeInside;
            }
            else if (IsEndTag()) {
                mTagProperties.StartEdge = Drarovex.Interop.FilterFrameworkComApi.ffTagEdge.ffTagEdgeInside;
                mTagProperties.EndEdge = Drarovex.Interop.FilterFrameworkComApi.ffTagEdge.ffTagEdgeBeside;
            }
        }
        /// <summary>
        /// Tags this code produced itself get Clean handling, and every other tag gets Remove.
        /// </summary>
        public void ApplyTagHandling() {
            if (!IsTag()) {
                return;
            }
            if (IsInternalTag()) {
                mTagProperties.TagHandling = Drarovex.Interop.FilterFrameworkComApi.ffTagHandling.ffTagHandlingClean;
            }
            else {
                mTagProperties.TagHandling = Drarovex.Interop.FilterFrameworkComApi.ffTagHandling.ffTagHandlingRemove;
            }
        }
        /// <summary>
        /// A character reference shows its code string, for example "xff"; any other tag shows its
        /// element name.
        /// </summary>
        public void AppyDisplayText() {
            if (!IsTag()) {
                return;
            }
            if (IsPrivateUnicodeCharacterStandaloneTag()) {
                mTagProperties.DisplayText = GetPrivateUnicodeCharacterCodeString();
            }
            else {
                mTagProperties.DisplayText = GetTagName();
            }
            // If the name could not be parsed, the full tag string is used so that the display
            // text is never left empty for a non-empty tag.
            if (mTagProperties.DisplayText.Length == 0) {
                mTagProperties.DisplayText = GetTagString();
            }
        }
        #endregion
    }
}
