/*
 * Converts character-level font formatting between Excel objects (cell ranges, text frames, chart
 * titles, axis titles and WordArt shapes) and the filter framework's formatting tags. The
 * ReadFontText overloads walk a text one character at a time. They build an EFormattingWrapper for
 * each character through getFont, group neighbouring characters with equal formatting into runs,
 * and hand each finished run to UnEqualLoop, which sends start tags, text and end tags to the
 * IEvents output. The WriteFontText overloads go the other way: ParseFontText flattens a
 * doc-element collection into the full text plus a list of TextUnit runs, the text is set on the
 * target, and SetFont formats each run's span of characters. The mIsInValid flags set by the Font
 * constructor decide which attributes getFont re-reads for each character, so Clone and
 * GetDeltaToDefaultFormatting copy them by hand.
 */
namespace Drarovex.Filters.PlugIns.Excel.Shared
{
    using System;
    using System.Collections;
    using System.Drawing;
    using Drarovex.Filters.PlugIns.Excel.EDocElements;
    using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
    using Drarovex.Filters.PlugIns.Excel.InternalSettings;
    using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
    using Drarovex.Filters.PlugIns.OfficeCore.Shared;
    using Drarovex.Interop.Excel;
    using Drarovex.Interop.FilterFrameworkComApi;
    using Font = Drarovex.Interop.Excel.Font;

    internal class EFormattingWrapper : FormattingWrapper
    {
        /// <summary>
        /// One flag per attribute, set by the Font constructor when Excel returned DBNull for that
        /// attribute or its converted value came out as does-not-apply (don't-care for underline).
        /// getFont clones a wrapper carrying these flags, and GetTopFormatting and
        /// GetDeeperFormatting re-read from a character's own font only the attributes whose flag
        /// is set; unflagged attributes keep the range-level value.
        /// </summary>
        private bool mIsInValidBold;
        private bool mIsInValidColor;
        private bool mIsInValidFont;
        private bool mIsInValidItalic;
        private bool mIsInValidSize;
        private bool mIsInValidStrikethrough;
        private bool mIsInValidSubscript;
        private bool mIsInValidSuperscript;
        private bool mIsInValidUnderlineex;
        //Property used when Excel contains no text (e.g an empty cell).
        //Excel could give no font or an invalid font string, so IsValid will be false in that case.
        //In those case Bold, Italic... properties are equal to ffValue.ffvDoesNotApplies.
        //Color, FontName and Size are not initialized and so, contain their default values (Color = 0, FontName = "" and Size = 0.0F).
        private bool mIsValid;
        /// <summary>
        /// Leaves mIsValid and every flag false, so IsValid reports false. getFont returns an
        /// object made this way when a character's Font cannot be read.
        /// </summary>
        internal EFormattingWrapper()
        {
        }
        /// <summary>
        /// Reads all nine attributes from a range-level Excel font. An attribute that is DBNull, or
        /// whose converted value is ffvDoesNotApplies, clears mIsValid and sets its own flag. The
        /// flags start false here, so each set flag comes from this read.
        /// </summary>
        internal EFormattingWrapper(Font Font)
        {
            this.mIsValid = true;
            this.mIsInValidFont = false;
            this.mIsInValidSize = false;
            this.mIsInValidColor = false;
            this.mIsInValidBold = false;
            this.mIsInValidItalic = false;
            this.mIsInValidStrikethrough = false;
            this.mIsInValidSubscript = false;
            this.mIsInValidSuperscript = false;
            this.mIsInValidUnderlineex = false;
            // Any exception ends the reading silently. Fields read before it keep their values,
            // later ones keep whatever the base class holds, and mIsValid stays true unless an
            // earlier attribute was flagged. For example, if reading Color throws after Bold and
            // Italic succeeded, IsValid is true although colour, size and name were never read.
            try
            {
                object attribute = Font.Bold;
                if (attribute != System.DBNull.Value)
                    this.mBold = Object2Value(attribute);
                else
                {
                    this.mIsValid = false;
                    this.mIsInValidBold = true;
                }
                // Object2Value can return ffvDoesNotApplies even when the value was not DBNull, so
                // that result is also treated as invalid. If attribute was DBNull, mBold is never
                // assigned and this test reads the inherited value.
                if (this.mBold == ffValue.ffvDoesNotApplies)
                {
                    this.mIsValid = false;
                    this.mIsInValidBold = true;
                }
                attribute = Font.Italic;
                if (attribute != System.DBNull.Value)
                    this.mItalic = Object2Value(attribute);
                else
                {
                    this.mIsValid = false;
                    this.mIsInValidItalic = true;
                }
                if (this.mItalic == ffValue.ffvDoesNotApplies)
                {
                    this.mIsValid = false;
                    this.mIsInValidItalic = true;
                }
                attribute = Font.Underline;
                if (attribute != System.DBNull.Value)
                    this.mUnderlineEx = Object2UnderlineType(attribute);
                else
                {
                    this.mIsValid = false;
                    this.mIsInValidUnderlineex = true;
                }
                // Underline gets the same double test, with UnderlineDontCare from
                // Object2UnderlineType taking the place of ffvDoesNotApplies.
                if (this.mUnderlineEx == UnderlineType.UnderlineDontCare)
                {
                    this.mIsValid = false;
                    this.mIsInValidUnderlineex = true;
                }
                // Colour, size and name only have the DBNull test: any other value is kept.
                // Unboxing with (double) needs the boxed value to be exactly a double; any other
                // type throws and ends the constructor in the catch below. The colour double is
                // truncated to uint and turned into a Colour by ConversionHelper, and ApplyTo and
                // SetFont reverse this with Colour2Uint.
                attribute = Font.Color;
                if (attribute != System.DBNull.Value)
                    this.mColour = ConversionHelper.Uint2Colour((uint)((double)attribute));
                else
                {
                    this.mIsValid = false;
                    this.mIsInValidColor = true;
                }
                attribute = Font.Size;
                if (attribute != System.DBNull.Value)
                    this.mSize = (float)((double)attribute);
                else
                {
                    this.mIsValid = false;
                    this.mIsInValidSize = true;
                }
                attribute = Font.Name;
                if (attribute != System.DBNull.Value)
                    this.mFontName = (string)attribute;
                else
                {
                    this.mIsValid = false;
                    this.mIsInValidFont = true;
                }
                attribute = Font.Subscript;
                if (attribute != System.DBNull.Value)
                    this.mSubscript = Object2Value(attribute);
                else
                {
                    this.mIsValid = false;
                    this.mIsInValidSubscript = true;
                }
                if (this.mSubscript == ffValue.ffvDoesNotApplies)
                {
                    this.mIsValid = false;
                    this.mIsInValidSubscript = true;
                }
                attribute = Font.Superscript;
                if (attribute != System.DBNull.Value)
                    this.mSuperscript = Object2Value(attribute);
                else
                {
                    this.mIsValid = false;
                    this.mIsInValidSuperscript = true;
                }
                if (this.mSuperscript == ffValue.ffvDoesNotApplies)
                {
                    this.mIsValid = false;
                    this.mIsInValidSuperscript = true;
                }
                attribute = Font.Strikethrough;
                if (attribute != System.DBNull.Value)
                    this.mStrikethrough = Object2Value(attribute);
                else
                {
                    this.mIsValid = false;
                    this.mIsInValidStrikethrough = true;
                }
                if (this.mStrikethrough == ffValue.ffvDoesNotApplies)
                {
                    this.mIsValid = false;
                    this.mIsInValidStrikethrough = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// True after the FormattingWrapper copy constructor, and after the Font constructor when
        /// no attribute was flagged. It is false for objects made by the parameterless or
        /// tag-string constructors, which never set it. Clone and GetDeltaToDefaultFormatting carry
        /// it over from their source.
        /// </summary>
        internal bool IsValid
        {
            get
            {
                return this.mIsValid;
            }
        }

        /// <summary>
        /// Copies the nine attribute values from any FormattingWrapper and marks everything valid
        /// with no flags. Clone and GetDeltaToDefaultFormatting build through this constructor and
        /// then overwrite the flags. The readers use it to turn a base-class delta into an
        /// EFormattingWrapper, and such deltas are always marked valid.
        /// </summary>
        internal EFormattingWrapper(FormattingWrapper formattingWrapper)
        {
            mIsValid = true;
            this.mIsInValidFont = false;
            this.mIsInValidSize = false;
            this.mIsInValidColor = false;
            this.mIsInValidBold = false;
            this.mIsInValidItalic = false;
            this.mIsInValidStrikethrough = false;
            this.mIsInValidSubscript = false;
            this.mIsInValidSuperscript = false;
            this.mIsInValidUnderlineex = false;

            this.mBold = formattingWrapper.Bold;
            this.mItalic = formattingWrapper.Italic;
            this.mUnderlineEx = formattingWrapper.UnderlineEx;
            this.mColour = formattingWrapper.Colour;
            this.mSize = formattingWrapper.Size;
            this.mFontName = formattingWrapper.FontName;
            this.mSubscript = formattingWrapper.Subscript;
            this.mSuperscript = formattingWrapper.Superscript;
            this.mStrikethrough = formattingWrapper.Strikethrough;
        }

        /// <summary>
        /// Compares the nine attribute values only. IsValid and the flags play no part, so a
        /// copy-constructed delta can equal a flagged wrapper. Any exception, such as one from a
        /// null argument, yields false. The readers use this to decide whether a character still
        /// belongs to the current run.
        /// </summary>
        internal bool IsEqual(FormattingWrapper sFont)
        {
            try
            {
                // Colour uses System.Drawing.Color equality, which also compares whether a colour
                // is empty or named. So Color.Empty, which GetTopFormatting stores for a zero
                // colour, does not equal a colour built from the same ARGB value.
                return sFont.Bold == mBold && sFont.Italic == mItalic && sFont.Colour == mColour && sFont.FontName == mFontName && sFont.Size == mSize && sFont.Strikethrough == mStrikethrough && sFont.Subscript == mSubscript && sFont.UnderlineEx == mUnderlineEx && sFont.Superscript == mSuperscript;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Parses a formatting-tag string in the base class; mIsValid and all flags stay false.
        /// </summary>
        internal EFormattingWrapper(string cfText)
            : base(cfText)
        {
        }
        /// <summary>
        /// Writes name, bold, italic, size, subscript, superscript and colour onto an Excel font;
        /// strikethrough and underline are not written here. An empty font name, which the field
        /// comment above gives for a wrapper read from no text, makes it return before touching the
        /// font at all.
        /// </summary>
        internal void ApplyTo(Font font)
        {
            if (mFontName.Length == 0)
                return;
            if ((object)font.Name != (object)mFontName)
                font.Name = mFontName;
            if ((object)font.Bold != (object)Value2Bool(mBold))
                font.Bold = Value2Bool(mBold);
            if ((object)font.Italic != (object)Value2Bool(mItalic))
                font.Italic = Value2Bool(mItalic);
            if ((object)font.Size != (object)mSize)
                font.Size = mSize;
            if ((object)font.Subscript != (object)Value2Bool(mSubscript))
                font.Subscript = Value2Bool(mSubscript);
            if ((object)font.Superscript != (object)Value2Bool(mSuperscript))
                font.Superscript = Value2Bool(mSuperscript);
            // The colour test goes through Uint2Colour so both sides are Colour values. The write
            // converts back with Colour2Uint and passes the result as a double.
            if (ConversionHelper.Uint2Colour((uint)((double)font.Color)) != mColour)
            {
                font.Color = (double)ConversionHelper.Colour2Uint(mColour);
            }
        }
        /// <summary>
        /// Wraps the base class's delta in an EFormattingWrapper and replaces an UnderlineDontCare
        /// result with UnderlineSingle. It then copies validity and flags from this object, because
        /// the copy constructor would leave them as all valid.
        /// </summary>
        internal EFormattingWrapper GetDeltaToDefaultFormatting()
        {
            EFormattingWrapper rslt = new EFormattingWrapper(base.GetDeltaToDefaultFormatting());
            if (rslt.mUnderlineEx == UnderlineType.UnderlineDontCare)
                rslt.mUnderlineEx = UnderlineType.UnderlineSingle;
            rslt.mIsValid = this.mIsValid;
            rslt.mIsInValidFont = this.mIsInValidFont;
            rslt.mIsInValidSize = this.mIsInValidSize;
            rslt.mIsInValidColor = this.mIsInValidColor;
            rslt.mIsInValidBold = this.mIsInValidBold;
            rslt.mIsInValidItalic = this.mIsInValidItalic;
            rslt.mIsInValidStrikethrough = this.mIsInValidStrikethrough;
            rslt.mIsInValidSubscript = this.mIsInValidSubscript;
            rslt.mIsInValidSuperscript = this.mIsInValidSuperscript;
            rslt.mIsInValidUnderlineex = this.mIsInValidUnderlineex;
            return rslt;
        }
        /// <summary>
        /// Copies the base attributes through the copy constructor, then copies validity and flags,
        /// which that constructor resets. getFont relies on this to keep the caller's flags on each
        /// per-character wrapper, and the readers use it to seed the run formatting.
        /// </summary>
        internal EFormattingWrapper Clone()
        {
            EFormattingWrapper rslt = new EFormattingWrapper(base.Clone());
            rslt.mIsValid = this.mIsValid;
            rslt.mIsInValidFont = this.mIsInValidFont;
            rslt.mIsInValidSize = this.mIsInValidSize;
            rslt.mIsInValidColor = this.mIsInValidColor;
            rslt.mIsInValidBold = this.mIsInValidBold;
            rslt.mIsInValidItalic = this.mIsInValidItalic;
            rslt.mIsInValidStrikethrough = this.mIsInValidStrikethrough;
            rslt.mIsInValidSubscript = this.mIsInValidSubscript;
            rslt.mIsInValidSuperscript = this.mIsInValidSuperscript;
            rslt.mIsInValidUnderlineex = this.mIsInValidUnderlineex;
            return rslt;
        }
        /// <summary>
        /// Reads every character of a cell range, from 1 to str.Length. str is expected to be the
        /// range's text, so that character a matches str[a - 1]. A null str throws on Length and is
        /// swallowed here, so nothing is sent.
        /// </summary>
        internal static void ReadFontText(Range ran, EFormattingWrapper eFormattingWrapper, string str, IEvents output, ParserWriterSettings parserWriterSettings)
        {
            try
            {
                ReadFontText(ran, 1, str.Length, eFormattingWrapper, str, output, parserWriterSettings);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sends one finished run and starts the next. fsBasic is the first character's formatting,
        /// fsTemp1 (the caller's fsTemp2) is the formatting of the run in strUnit, and fsTemp is
        /// that of the character which broke the run. The first run opens a start tag with
        /// fsBasic's attributes and leaves it open, so later runs nest inside it. A later run gets
        /// its own start and end tags when its attributes are non-empty, or is sent as bare text.
        /// Afterwards fsTemp1 becomes fsTemp's delta to fsBasic and isTop becomes false.
        /// </summary>
        private static void UnEqualLoop(EFormattingWrapper fsBasic, ref EFormattingWrapper fsTemp1, ref string strUnit, ref bool isTop, EFormattingWrapper fsTemp, IEvents output)
        {
            // With no collected text nothing is sent and isTop is left unchanged. Only the run
            // formatting is replaced, so the retried character is compared against fsTemp's delta.
            if (strUnit == "")
            {
                fsTemp1 = new EFormattingWrapper(fsTemp.GetFormattingDelta(fsBasic));
                return;
            }
            string cfString = "";
            // No end tag is sent here: the first run's tag stays open until the caller sends the
            // closing end tag after its final call.
            if (isTop)
            {
                cfString = fsBasic.GetCfAttributes();
                DocElement docx = DocElementExternal.CreateFormattingStartTag(cfString);
                docx.SendOut(output);
                DocElementExternal.ProcessText(strUnit, output);
            }
            else
            {
                cfString = fsTemp1.GetCfAttributes();
                // An empty attribute string means the run has no difference from the outer tag, so
                // its text goes out without a nested tag.
                if (cfString != "")
                {
                    DocElement doc1 = DocElementExternal.CreateFormattingStartTag(cfString);
                    doc1.SendOut(output);
                }
                else
                    DocElementExternal.ProcessText(strUnit, output);
            }
            // Only a nested run that opened its own tag is closed here. Its text was held back so
            // that it falls between that run's start and end tags.
            if (cfString != "" && !isTop)
            {
                DocElementExternal.ProcessText(strUnit, output);
                DocElement doc = DocElement.CreateFormattingEndTag();
                doc.SendOut(output);
            }
            // strUnit is never cleared in this method. Callers reset it after each break, and they
            // rely on it still holding the last run after the final call.
            fsTemp1 = new EFormattingWrapper(fsTemp.GetFormattingDelta(fsBasic));
            isTop = false;
        }
        /// <summary>
        /// Emits characters iStart to iStart + iLen - 1 of a cell range as formatted runs. iStart
        /// is 1-based, as Excel's Characters is, and str[a - 1] must be the text of character a.
        /// All formatting is measured against the first character: its own formatting opens the
        /// outer tag, and each later character is reduced to its delta to it before comparison.
        /// </summary>
        internal static void ReadFontText(Range ran, int iStart, int iLen, EFormattingWrapper eFormattingWrapper, string str, IEvents output, ParserWriterSettings parserWriterSettings)
        {
            Characters cs = null;
            try
            {
                EFormattingWrapper fsTemp1 = null;
                // isTop stays true until the first run has been sent; until then getFont uses
                // GetTopFormatting, and afterwards GetDeeperFormatting.
                bool isTop = true;
                // With no characters to read, one empty element carrying the caller's formatting
                // is sent, so the output still has a start and end tag.
                if (iLen <= 0)
                {
                    DocElement doc = DocElementExternal.CreateFormattingStartTag(eFormattingWrapper.GetCfAttributes());
                    doc.SendOut(output);

                    DocElementExternal.ProcessText("", output);
                    doc = DocElement.CreateFormattingEndTag();
                    doc.SendOut(output);
                    return;
                }
                Characters cs1 = null;
                try
                {
                    // The first character's formatting becomes the basis for all deltas. If
                    // reading it fails, fsTemp1 stays null, the next use of it throws into the
                    // outer catch, and nothing further is sent.
                    cs1 = ran.get_Characters(iStart, 1);
                    fsTemp1 = getFont(cs1, isTop, eFormattingWrapper, true);
                    ExcelWrapper.Release(cs1);
                }
                catch
                {
                    ExcelWrapper.Release(cs1);
                }
                // With character formatting off, the whole span is sent as one run using only the
                // first character's formatting.
                if (parserWriterSettings.CharacterFormattingProcessing == CharacterFormattingProcessing.Off)
                {
                    DocElement doc1 = DocElementExternal.CreateFormattingStartTag(fsTemp1.GetCfAttributes());
                    doc1.SendOut(output);

                    DocElementExternal.ProcessText(str.Substring(iStart - 1, iLen), output);
                    doc1 = DocElement.CreateFormattingEndTag();
                    doc1.SendOut(output);
                    return;
                }
                else
                {
                    string unitStr = "";
                    EFormattingWrapper fsTemp = null;
                    // fsTemp2 holds the formatting of the run being collected; it starts as a copy
                    // of the first character's.
                    EFormattingWrapper fsTemp2 = fsTemp1.Clone();
                    // A character that differs is not added. Its run is flushed, and a-- makes the
                    // loop read the same character again as the first of the next run. For "abc"
                    // with only b bold, assuming b's delta holds just bold and c's delta is empty,
                    // this sends start(first formatting), a, start(bold), b, end, c, and then the
                    // end tag after the loop.
                    for (int a = iStart; a < iLen + iStart; a++)
                    {
                        try
                        {
                            cs = ran.get_Characters(a, 1);
                            fsTemp = getFont(cs, isTop, eFormattingWrapper, true);

                            // From the second run on, a character's formatting is reduced to its
                            // difference from the first character's. This matches how UnEqualLoop
                            // stores the run formatting in fsTemp2.
                            if (!isTop)
                            {
                                fsTemp = new EFormattingWrapper(fsTemp.GetFormattingDelta(fsTemp1));
                            }

                            if (fsTemp.IsEqual(fsTemp2))
                            {
                                // If str is shorter than the range, this character's text is
                                // dropped while the loop goes on.
                                try
                                {
                                    unitStr += str.Substring(a - 1, 1);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                UnEqualLoop(fsTemp1, ref fsTemp2, ref unitStr, ref isTop, fsTemp, output);
                                unitStr = "";
                                a--;
                            }
                            ExcelWrapper.Release(cs);
                        }
                        catch
                        {
                            // Any failure for one character, including exceptions from
                            // GetTopFormatting or GetDeeperFormatting that getFont lets through,
                            // skips just that character.
                            ExcelWrapper.Release(cs);
                        }
                    }
                    // Flushes the last run. UnEqualLoop leaves unitStr holding that run, so the
                    // test below sends the end tag that closes the outer tag opened for the first
                    // run. If the span was a single run, this call opens the tag and that end tag
                    // closes it.
                    UnEqualLoop(fsTemp1, ref fsTemp2, ref unitStr, ref isTop, fsTemp, output);
                    if (unitStr != "")
                    {
                        DocElement doc2 = DocElement.CreateFormattingEndTag();
                        doc2.SendOut(output);
                    }
                }
            }
            catch
            {
                ExcelWrapper.Release(cs);
            }
            finally
            {
                ExcelWrapper.Release(cs);
            }
        }

        /// <summary>
        /// Same run-building algorithm as the Range overload, for a shape's text frame. Characters
        /// come from TextFrame.Characters, and getFont is called with iSCell false, so underline
        /// values go through Object2UnderlineTypeMultipleFormattingShape.
        /// </summary>
        internal static void ReadFontText(TextFrame ran, int iStart, int iLen, EFormattingWrapper eFormattingWrapper, string str, IEvents output, ParserWriterSettings parserWriterSettings)
        {
            Characters cs = null;
            Characters cs1 = null;
            try
            {
                EFormattingWrapper fsTemp1 = null;
                bool isTop = true;
                if (iLen <= 0)
                {
                    DocElement doc = DocElementExternal.CreateFormattingStartTag(eFormattingWrapper.GetCfAttributes());
                    doc.SendOut(output);

                    DocElementExternal.ProcessText("", output);
                    doc = DocElement.CreateFormattingEndTag();
                    doc.SendOut(output);

                    return;
                }
                try
                {
                    cs1 = ran.Characters(iStart, 1);
                    fsTemp1 = getFont(cs1, isTop, eFormattingWrapper, false);
                    ExcelWrapper.Release(cs1);
                }
                catch
                {
                    ExcelWrapper.Release(cs1);
                }
                if (parserWriterSettings.CharacterFormattingProcessing == CharacterFormattingProcessing.Off)
                {
                    DocElement doc1 = DocElementExternal.CreateFormattingStartTag(fsTemp1.GetCfAttributes());
                    doc1.SendOut(output);

                    DocElementExternal.ProcessText(str.Substring(iStart - 1, iLen), output);
                    doc1 = DocElement.CreateFormattingEndTag();
                    doc1.SendOut(output);
                    return;
                }
                else
                {
                    string unitStr = "";
                    EFormattingWrapper fsTemp = null;
                    EFormattingWrapper fsTemp2 = fsTemp1.Clone();
                    for (int a = iStart; a < iLen + iStart; a++)
                    {
                        try
                        {
                            cs = ran.Characters(a, 1);
                            fsTemp = getFont(cs, isTop, eFormattingWrapper, false);
                            if (!isTop)
                            {
                                fsTemp = new EFormattingWrapper(fsTemp.GetFormattingDelta(fsTemp1));
                            }

                            if (fsTemp.IsEqual(fsTemp2))
                            {
                                try
                                {
                                    unitStr += str.Substring(a - 1, 1);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                UnEqualLoop(fsTemp1, ref fsTemp2, ref unitStr, ref isTop, fsTemp, output);
                                unitStr = "";
                                a--;
                            }
                            ExcelWrapper.Release(cs);
                        }
                        catch
                        {
                            ExcelWrapper.Release(cs);
                        }
                    }
                    UnEqualLoop(fsTemp1, ref fsTemp2, ref unitStr, ref isTop, fsTemp, output);
                    if (unitStr != "")
                    {
                        DocElement doc2 = DocElement.CreateFormattingEndTag();
                        doc2.SendOut(output);
                    }
                }
            }
            catch
            {
                ExcelWrapper.Release(cs);
            }
            finally
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(cs1);
            }
        }
        /// <summary>
        /// Fills the attributes that were flagged invalid at range level, on a clone of the
        /// range-level wrapper, by reading them from one character's font; unflagged attributes
        /// keep the range value. It is used for characters of the first run. Every ffValue read
        /// passes through GetDeltaToDefaultSetting, and underline through its UnderlineType
        /// overload. iSCell picks the underline conversion: cells and titles use
        /// Object2UnderlineType, text frames the shape variant.
        /// </summary>
        private static EFormattingWrapper GetTopFormatting(EFormattingWrapper eFormattingWrapper, Font f, bool iSCell)
        {
            if (eFormattingWrapper.mIsInValidBold)
            {
                eFormattingWrapper.mBold = GetDeltaToDefaultSetting(Object2Value(f.Bold));
            }
            if (eFormattingWrapper.mIsInValidItalic)
            {
                eFormattingWrapper.mItalic = GetDeltaToDefaultSetting(Object2Value(f.Italic));
            }
            if (eFormattingWrapper.mIsInValidColor)
            {
                // Color and ColorIndex are both read as whole numbers, and ColorIndex stays 1 if
                // it cannot be read. When the two differ, Color is used; when they are equal, the
                // palette entry for ColorIndex is used. For example, Color 5 with ColorIndex 5
                // selects entry 5 in GetColorString, while Color 5 with ColorIndex 3 uses Color
                // directly.
                int iColor = (int)(double)f.Color;
                int iColorIndex = 1;
                try
                {
                    iColorIndex = (int)(double)f.ColorIndex;
                }
                catch
                {
                }
                if (iColor != iColorIndex) //Use Color
                {
                    eFormattingWrapper.mColour = ConversionHelper.Uint2Colour((uint)((double)f.Color));
                    uint i = ConversionHelper.Colour2Uint(eFormattingWrapper.Colour);
                    // A colour whose uint form is 0 is stored as Color.Empty, which compares
                    // unequal to any non-empty colour in IsEqual. GetDeeperFormatting has no such
                    // step.
                    if (i == 0)
                        eFormattingWrapper.Colour = Color.Empty;
                }
                else//Use ColorIndex
                {
                    eFormattingWrapper.mColour = Color.FromArgb(GetColorByIndex(iColorIndex));
                    uint i = ConversionHelper.Colour2Uint(eFormattingWrapper.Colour);
                    if (i == 0)
                        eFormattingWrapper.Colour = Color.Empty;

                }
            }

            // Name and size are copied unchanged. If Excel returns DBNull here, the cast throws
            // and leaves getFont uncaught.
            if (eFormattingWrapper.mIsInValidFont)
            {
                eFormattingWrapper.mFontName = (string)f.Name;
            }
            if (eFormattingWrapper.mIsInValidSize)
            {
                eFormattingWrapper.mSize = (float)((double)f.Size);
            }
            if (eFormattingWrapper.mIsInValidStrikethrough)
            {
                eFormattingWrapper.mStrikethrough = GetDeltaToDefaultSetting(Object2Value(f.Strikethrough));
            }
            if (eFormattingWrapper.mIsInValidSubscript)
            {
                eFormattingWrapper.mSubscript = GetDeltaToDefaultSetting(Object2Value(f.Subscript));
            }
            if (eFormattingWrapper.mIsInValidSuperscript)
            {
                eFormattingWrapper.mSuperscript = GetDeltaToDefaultSetting(Object2Value(f.Superscript));
            }
            if (eFormattingWrapper.mIsInValidUnderlineex)
            {
                if (iSCell)
                    eFormattingWrapper.mUnderlineEx = GetDeltaToDefaultSetting(Object2UnderlineType(f.Underline));
                else
                    eFormattingWrapper.mUnderlineEx = GetDeltaToDefaultSetting(Object2UnderlineTypeMultipleFormattingShape(f.Underline));
            }
            return eFormattingWrapper;
        }
        /// <summary>
        /// Turns Excel's underline value into an UnderlineType for shapes. Only
        /// xlUnderlineStyleNone, whose value is neither 0 nor 1, maps to UnderlineNone. Every other
        /// style ends as UnderlineSingle, and so do the 0 or 1 taken from a bool and the 0 left by
        /// an unreadable object, because the default case returns UnderlineSingle as well.
        /// </summary>
        private static UnderlineType Object2UnderlineTypeMultipleFormattingShape(Object oType)
        {
            try
            {
                int Value = 0;
                try
                {
                    // (int) on a boxed value succeeds only when it holds exactly an int. A boxed
                    // double or short throws and falls through to the bool attempt.
                    Value = (int)oType;
                }
                catch
                {
                    try
                    {
                        bool b = (bool)oType;
                        if (b)
                            Value = 1;
                        else
                            Value = 0;
                    }
                    catch
                    {
                    }
                }
                switch (Value)
                {
                    case (int)XlUnderlineStyle.xlUnderlineStyleNone:
                        return UnderlineType.UnderlineNone;
                    case (int)XlUnderlineStyle.xlUnderlineStyleSingleAccounting:
                    case (int)XlUnderlineStyle.xlUnderlineStyleSingle:
                    case (int)XlUnderlineStyle.xlUnderlineStyleDoubleAccounting:
                    case (int)XlUnderlineStyle.xlUnderlineStyleDouble:
                        return UnderlineType.UnderlineSingle;
                    default:
                        return UnderlineType.UnderlineSingle;
                }
            }
            catch
            {
                return UnderlineType.UnderlineMultipleFormattingsInSelection;
            }
        }
        /// <summary>
        /// Returns the hex string at a 1-based position in a fixed space-separated table of 56
        /// entries. An index outside 1 to 56 throws IndexOutOfRangeException, which escapes through
        /// getFont to the reader's per-character catch. The table is split again on every call.
        /// </summary>
        private static string GetColorString(int index)
        {
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(" ");

            string[] strArray = reg.Split("000000 FFFFFF FF0000 00FF00 0000FF FFFF00 FF00FF 00FFFF 800000 008000 000080 808000 800080 008080 C0C0C0 808080 9999FF 993366 FFFFCC CCFFFF 660066 FF8080 0066CC CCCCFF 000080 FF00FF FFFF00 00FFFF 800080 800000 008080 0000FF 00CCFF CCFFFF CCFFCC FFFF99 99CCFF FF99CC CC99FF FFCC99 3366FF 33CCCC 99CC00 FFCC00 FF9900 FF6600 666699 969696 003366 339966 003300 333300 993300 993366 333399 333333");
            return strArray[index - 1];
        }

        /// <summary>
        /// Parses the six hex digits as an int, which is at most 0xFFFFFF, so the top byte is zero
        /// and Color.FromArgb on the result gives alpha 0.
        /// </summary>
        private static int GetColorByIndex(int index)
        {
            string strTemp = GetColorString(index);
            return int.Parse(strTemp, System.Globalization.NumberStyles.HexNumber);
        }
        /// <summary>
        /// Same as GetTopFormatting, but used once the first run has been sent. Values are stored
        /// raw, without GetDeltaToDefaultSetting, and a zero colour is not turned into Color.Empty.
        /// The readers then reduce the result to its delta against the first character's
        /// formatting.
        /// </summary>
        private static EFormattingWrapper GetDeeperFormatting(EFormattingWrapper eFormattingWrapper, Font f, bool iSCell)
        {
            if (eFormattingWrapper.mIsInValidBold)
            {
                eFormattingWrapper.mBold = Object2Value(f.Bold);
            }
            if (eFormattingWrapper.mIsInValidItalic)
            {
                eFormattingWrapper.mItalic = Object2Value(f.Italic);
            }
            if (eFormattingWrapper.mIsInValidColor)
            {
                int iColor = (int)(double)f.Color;
                int iColorIndex = 1;
                try
                {
                    iColorIndex = (int)(double)f.ColorIndex;
                }
                catch
                {
                }
                if (iColor != iColorIndex)
                {
                    //Use Color
                    eFormattingWrapper.mColour = ConversionHelper.Uint2Colour((uint)((double)f.Color));
                }
                else// Use ColorIndex
                {
                    eFormattingWrapper.mColour = Color.FromArgb(GetColorByIndex(iColorIndex));
                }
            }
            if (eFormattingWrapper.mIsInValidFont)
            {
                eFormattingWrapper.mFontName = (string)f.Name;
            }
            if (eFormattingWrapper.mIsInValidSize)
            {
                eFormattingWrapper.mSize = (float)((double)f.Size);
            }
            if (eFormattingWrapper.mIsInValidStrikethrough)
            {
                eFormattingWrapper.mStrikethrough = Object2Value(f.Strikethrough);
            }
            if (eFormattingWrapper.mIsInValidSubscript)
            {
                eFormattingWrapper.mSubscript = Object2Value(f.Subscript);
            }
            if (eFormattingWrapper.mIsInValidSuperscript)
            {
                eFormattingWrapper.mSuperscript = Object2Value(f.Superscript);
            }
            if (eFormattingWrapper.mIsInValidUnderlineex)
            {
                if (iSCell)
                    eFormattingWrapper.mUnderlineEx = Object2UnderlineType(f.Underline);
                else
                    eFormattingWrapper.mUnderlineEx = Object2UnderlineTypeMultipleFormattingShape(f.Underline);
            }
            return eFormattingWrapper;
        }
        /// <summary>
        /// Builds the formatting of one character. It clones the caller's range-level wrapper,
        /// flags included, then fills the flagged attributes from the character's font through the
        /// top or deeper reader chosen by isTop. If the Font property itself cannot be read, a
        /// blank wrapper from the parameterless constructor is returned. Errors inside the two
        /// readers are not caught here and reach the caller.
        /// </summary>
        private static EFormattingWrapper getFont(Characters cs, bool isTop, EFormattingWrapper eFormattingWrapper, bool iSCell)
        {
            Font f = null;
            try
            {
                f = cs.Font;
            }
            catch
            {
                ExcelWrapper.Release(f);
                return new EFormattingWrapper();
            }
            EFormattingWrapper ef = eFormattingWrapper.Clone();
            if (isTop)
            {
                ef = GetTopFormatting(ef, f, iSCell);
            }
            else
            {
                ef = GetDeeperFormatting(ef, f, iSCell);
            }
            // The character's Font object is released here; the Characters object stays with the
            // caller, who releases it.
            ExcelWrapper.Release(f);
            return ef;
        }
        /// <summary>
        /// Collapses a per-character value for the first run: ffvDontCare stays, and every other
        /// value, ffvDoesNotApplies included, becomes ffvApplies.
        /// </summary>
        protected static ffValue GetDeltaToDefaultSetting(ffValue formattingValue)
        {
            if (formattingValue == ffValue.ffvDontCare)
                return ffValue.ffvDontCare;
            return ffValue.ffvApplies;
        }
        /// <summary>
        /// Underline counterpart: UnderlineMultipleFormattingsInSelection and UnderlineDontCare
        /// become UnderlineSingle, and any other type, UnderlineNone included, is returned
        /// unchanged.
        /// </summary>
        protected static UnderlineType GetDeltaToDefaultSetting(UnderlineType formattingValue)
        {
            if (formattingValue == UnderlineType.UnderlineMultipleFormattingsInSelection)
                return UnderlineType.UnderlineSingle;
            if (formattingValue == UnderlineType.UnderlineDontCare)
                return UnderlineType.UnderlineSingle;
            return formattingValue;
        }
        /// <summary>
        /// Reads an axis title's text from character 1. A null str leaves the length at 0, so the
        /// overload below sends one empty element with the caller's formatting instead of failing.
        /// </summary>
        internal static void ReadFontText(AxisTitle at, EFormattingWrapper eFormattingWrapper, string str, IEvents output, ParserWriterSettings parserWriterSettings)
        {
            int istrlen = 0;
            try
            {
                istrlen = str.Length;
            }
            catch
            {
            }
            ReadFontText(at, 1, istrlen, eFormattingWrapper, str, output, parserWriterSettings);
        }

        /// <summary>
        /// Same run-building algorithm as the Range overload, using the axis title's characters and
        /// iSCell true.
        /// </summary>
        internal static void ReadFontText(AxisTitle ran, int iStart, int iLen, EFormattingWrapper eFormattingWrapper, string str, IEvents output, ParserWriterSettings parserWriterSettings)
        {
            Characters cs = null;
            try
            {
                EFormattingWrapper fsTemp1 = null;
                bool isTop = true;
                if (iLen <= 0)
                {
                    DocElement doc = DocElementExternal.CreateFormattingStartTag(eFormattingWrapper.GetCfAttributes());
                    doc.SendOut(output);

                    DocElementExternal.ProcessText("", output);
                    doc = DocElement.CreateFormattingEndTag();
                    doc.SendOut(output);
                    return;
                }
                Characters cs1 = null;
                try
                {
                    cs1 = ran.get_Characters(iStart, 1);
                    fsTemp1 = getFont(cs1, isTop, eFormattingWrapper, true);
                    ExcelWrapper.Release(cs1);
                }
                catch
                {
                    ExcelWrapper.Release(cs1);
                }
                if (parserWriterSettings.CharacterFormattingProcessing == CharacterFormattingProcessing.Off)
                {
                    DocElement doc1 = DocElementExternal.CreateFormattingStartTag(fsTemp1.GetCfAttributes());
                    doc1.SendOut(output);

                    DocElementExternal.ProcessText(str.Substring(iStart - 1, iLen), output);
                    doc1 = DocElement.CreateFormattingEndTag();
                    doc1.SendOut(output);
                    return;
                }
                else
                {
                    string unitStr = "";
                    EFormattingWrapper fsTemp = null;
                    EFormattingWrapper fsTemp2 = fsTemp1.Clone();
                    for (int a = iStart; a < iLen + iStart; a++)
                    {
                        try
                        {
                            cs = ran.get_Characters(a, 1);
                            fsTemp = getFont(cs, isTop, eFormattingWrapper, true);

                            if (!isTop)
                            {
                                fsTemp = new EFormattingWrapper(fsTemp.GetFormattingDelta(fsTemp1));
                            }

                            if (fsTemp.IsEqual(fsTemp2))
                            {
                                try
                                {
                                    unitStr += str.Substring(a - 1, 1);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                UnEqualLoop(fsTemp1, ref fsTemp2, ref unitStr, ref isTop, fsTemp, output);
                                unitStr = "";
                                a--;
                            }
                            ExcelWrapper.Release(cs);
                        }
                        catch
                        {
                            ExcelWrapper.Release(cs);
                        }
                    }
                    UnEqualLoop(fsTemp1, ref fsTemp2, ref unitStr, ref isTop, fsTemp, output);
                    if (unitStr != "")
                    {
                        DocElement doc2 = DocElement.CreateFormattingEndTag();
                        doc2.SendOut(output);
                    }
                }
            }
            catch
            {
                ExcelWrapper.Release(cs);
            }
            finally
            {
                ExcelWrapper.Release(cs);
            }
        }

        /// <summary>
        /// Takes the length from the title's own Characters count rather than from str, so str must
        /// hold at least that many characters or the extra ones are dropped from the text. If the
        /// count cannot be read, the length stays 0 and one empty element is sent.
        /// </summary>
        internal static void ReadFontText(ChartTitle ct, EFormattingWrapper eFormattingWrapper, string str, IEvents output, ParserWriterSettings parserWriterSettings)
        {
            int istrlen = 0;
            Characters cs5 = null;
            try
            {
                // Type.Missing for both start and length asks for all of the title's characters.
                cs5 = ct.get_Characters(Type.Missing, Type.Missing);
                istrlen = cs5.Count;
                ExcelWrapper.Release(cs5);
            }
            catch
            {
                ExcelWrapper.Release(cs5);
            }
            finally
            {
                ExcelWrapper.Release(cs5);
            }
            ReadFontText(ct, 1, istrlen, eFormattingWrapper, str, output, parserWriterSettings);
        }

        /// <summary>
        /// Same run-building algorithm as the Range overload, for chart titles, with iSCell true.
        /// </summary>
        internal static void ReadFontText(ChartTitle ran, int iStart, int iLen, EFormattingWrapper eFormattingWrapper, string str, IEvents output, ParserWriterSettings parserWriterSettings)
        {
            Characters cs = null;
            try
            {
                EFormattingWrapper fsTemp1 = null;
                bool isTop = true;
                if (iLen <= 0)
                {
                    DocElement doc = DocElementExternal.CreateFormattingStartTag(eFormattingWrapper.GetCfAttributes());
                    doc.SendOut(output);

                    DocElementExternal.ProcessText("", output);
                    doc = DocElement.CreateFormattingEndTag();
                    doc.SendOut(output);
                    return;
                }

                Characters cs1 = null;
                try
                {
                    try
                    {
                        cs1 = ran.get_Characters(iStart, 1);
                        fsTemp1 = getFont(cs1, isTop, eFormattingWrapper, true);
                        ExcelWrapper.Release(cs1);
                    }
                    catch
                    {
                        ExcelWrapper.Release(cs1);
                    }
                }
                finally
                {
                    ExcelWrapper.Release(cs1);
                }
                if (parserWriterSettings.CharacterFormattingProcessing == CharacterFormattingProcessing.Off)
                {

                    DocElement doc1 = DocElementExternal.CreateFormattingStartTag(fsTemp1.GetCfAttributes());
                    doc1.SendOut(output);

                    DocElementExternal.ProcessText(str.Substring(iStart - 1, iLen), output);
                    doc1 = DocElement.CreateFormattingEndTag();
                    doc1.SendOut(output);
                    return;
                }
                else
                {
                    string unitStr = "";
                    EFormattingWrapper fsTemp = null;
                    EFormattingWrapper fsTemp2 = fsTemp1.Clone();
                    for (int a = iStart; a < iLen + iStart; a++)
                    {
                        try
                        {
                            cs = ran.get_Characters(a, 1);
                            fsTemp = getFont(cs, isTop, eFormattingWrapper, true);

                            if (!isTop)
                            {
                                fsTemp = new EFormattingWrapper(fsTemp.GetFormattingDelta(fsTemp1));
                            }

                            if (fsTemp.IsEqual(fsTemp2))
                            {
                                try
                                {
                                    unitStr += str.Substring(a - 1, 1);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                UnEqualLoop(fsTemp1, ref fsTemp2, ref unitStr, ref isTop, fsTemp, output);
                                unitStr = "";
                                a--;
                            }
                            ExcelWrapper.Release(cs);
                        }
                        catch
                        {
                            ExcelWrapper.Release(cs);
                        }
                    }
                    UnEqualLoop(fsTemp1, ref fsTemp2, ref unitStr, ref isTop, fsTemp, output);
                    if (unitStr != "")
                    {
                        DocElement doc2 = DocElement.CreateFormattingEndTag();
                        doc2.SendOut(output);
                    }
                }
            }
            catch
            {
                ExcelWrapper.Release(cs);
            }
            finally
            {
                ExcelWrapper.Release(cs);
                // Unlike the other readers, this one releases the ChartTitle passed in, so the
                // caller must not use that object after the call.
                ExcelWrapper.Release(ran);
            }
        }

        /// <summary>
        /// Sends a WordArt shape's text as one run: a start tag with name, size, bold and italic
        /// from the text effect, then the text, then an end tag. Per-character formatting, colour
        /// and underline are not read. A null text effect or empty text sends nothing.
        /// </summary>
        internal static void ReadWordArtShapeText(Shape shape, IEvents output)
        {
            TextEffectFormat te = null;
            try
            {
                te = shape.TextEffect;
                if (te == null)
                    return;
                else
                {
                    string str = te.Text;
                    if (str == "" || str == null)
                    {
                        ExcelWrapper.Release(te);
                        return;
                    }
                    else
                    {
                        // Bold and italic count as on for any non-zero tri-state value, not only
                        // msoTrue.
                        bool b = true;
                        if (te.FontBold == 0)
                            b = false;
                        bool i = true;
                        if (te.FontItalic == 0)
                            i = false;
                        string cfString = getFontString(te.FontName, te.FontSize, b, i);
                        // The text effect can be released before the events go out, because
                        // everything needed has been copied into str and cfString.
                        ExcelWrapper.Release(te);
                        DocElement docFormattingStart = DocElementExternal.CreateFormattingStartTag(cfString);
                        docFormattingStart.SendOut(output);

                        DocElementExternal.ProcessText(str, output);
                        DocElement docFormattingEnd = DocElement.CreateFormattingEndTag();
                        docFormattingEnd.SendOut(output);
                    }
                }
            }
            catch
            {
                ExcelWrapper.Release(te);
            }
        }
        /// <summary>
        /// Returns the same single-run form as a string. getFontString produces only attributes,
        /// so they are wrapped in a "&lt;cf" opening tag, followed by the text and "&lt;/cf&gt;". On
        /// failure or empty text it returns an empty string.
        /// </summary>
        internal static string GetWordArtShapeText(Shape shape)
        {
            TextEffectFormat te = null;
            try
            {
                te = shape.TextEffect;
                if (te == null)
                    return "";
                else
                {
                    string str = te.Text;
                    if (str == "" || str == null)
                    {
                        ExcelWrapper.Release(te);
                        return "";
                    }
                    else
                    {
                        bool b = true;
                        if (te.FontBold == 0)
                            b = false;
                        bool i = true;
                        if (te.FontItalic == 0)
                            i = false;
                        string cfString = getFontString(te.FontName, te.FontSize, b, i);
                        ExcelWrapper.Release(te);
                        // For the text Hi with name Serif, size 12 and bold on, this gives <cf
                        // font="Serif" size="12" bold="on">Hi</cf>; the space after cf comes from
                        // getFontString.
                        return "<cf" + cfString + ">" + str + "</cf>";
                    }
                }
            }
            catch
            {
                ExcelWrapper.Release(te);
                return "";
            }
        }
        /// <summary>
        /// Reads every character of a text frame. Unlike the axis-title overload, a null str1
        /// throws on Length and is swallowed here, so nothing is sent.
        /// </summary>
        internal static void ReadFontText(TextFrame tf, EFormattingWrapper eFormattingWrapper, string str1, IEvents output, ParserWriterSettings parserWriterSettings)
        {
            try
            {
                int istrlen = str1.Length;
                ReadFontText(tf, 1, istrlen, eFormattingWrapper, str1, output, parserWriterSettings);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fills an empty or null font name and a zero size in sFont from fi. sFont itself is
        /// changed and returned, and its other attributes are left alone. For example, an sFont
        /// with an empty name and size 11 takes fi's name and keeps 11.
        /// </summary>
        protected static FormattingWrapper FormatFont(FormattingWrapper fi, FormattingWrapper sFont)
        {
            string str = sFont.FontName;
            if (str == "" || str == null)
                sFont.FontName = fi.FontName;
            double dSize = sFont.Size;
            if (dSize == 0.0)
                sFont.Size = fi.Size;
            return sFont;
        }
        /// <summary>
        /// Returns the text between the first &gt; and the first following &lt;/cf&gt;, or the
        /// input whole when it has no &gt;. For example, &lt;cf bold="on"&gt;Hi&lt;/cf&gt; gives
        /// Hi, while &lt;cf a="1"&gt;&lt;cf b="2"&gt;x&lt;/cf&gt;&lt;/cf&gt; gives &lt;cf
        /// b="2"&gt;x, because only the first tag is stripped.
        /// </summary>
        protected static string getText(string sFirst)
        {
            string result = "";
            int index = sFirst.IndexOf(">");
            if (index != -1)
            {
                result = sFirst.Substring(index + 1, sFirst.Length - index - 1);
                string re = "</cf>";
                int index2 = result.IndexOf(re);
                if (index2 != -1)
                {
                    result = result.Substring(0, index2);
                }
            }
            else
                return sFirst;
            return result;
        }
        /// <summary>
        /// Splits a single-run tag string into its text, through getText, and its formatting,
        /// parsed by the FormattingWrapper tag-string constructor; both come back through the ref
        /// parameters.
        /// </summary>
        protected static void getFirstFontText(string sFirst, ref FormattingWrapper sFont, ref string sText)
        {
            sText = getText(sFirst);
            sFont = new FormattingWrapper(sFirst);
        }

        /// <summary>
        /// Copies fw1's colour into fw in place and returns fw itself, not a copy.
        /// </summary>
        private static FormattingWrapper GetOverwritedByColor(FormattingWrapper fw,
            FormattingWrapper fw1)
        {
            if (fw1.Colour != fw.Colour)
                fw.Colour = fw1.Colour;
            return fw;
        }

        /// <summary>
        /// Copies fw1's underline type into fw in place and returns fw itself, not a copy.
        /// </summary>
        private static FormattingWrapper GetOverwritedByUnderlineEx(FormattingWrapper fw,
            FormattingWrapper fw1)
        {
            if (fw1.UnderlineEx != fw.UnderlineEx)
                fw.UnderlineEx = fw1.UnderlineEx;
            return fw;
        }

        /// <summary>
        /// Flattens a doc-element collection into plain text, appended to sTextGet, and a list of
        /// TextUnit runs. When sTextGet starts empty, as every caller here passes it, the unit
        /// texts taken in order equal the appended text, which lets the writers map each unit to
        /// character offsets. The first non-empty text element and the first formatting start tag
        /// give the base formatting fontFirst. Later text gets fontFirst, or a tag's formatting
        /// alone or laid over fontFirst. The caller's collection is changed when two start tags are
        /// adjacent.
        /// </summary>
        internal static ArrayList ParseFontText(EDocElementCollection docElementCollection, ref string sTextGet)
        {
            ArrayList arrayList = new ArrayList();
            // Get Start of Text
            bool found = false;
            EDocElement curDocElm = null;
            int docElmCollCount = docElementCollection.Count;
            int i = 0;
            // Scans for the first text element with non-empty text, leaving i one past it. With
            // none, sTextGet is set to empty and an empty list is returned.
            while (!found)
            {
                if (i >= docElmCollCount)
                {
                    sTextGet = "";
                    return arrayList;
                }
                curDocElm = docElementCollection[i++];
                // Tags and empty text elements are passed over, since only a non-empty text
                // element ends the scan.
                if (curDocElm.IsText() && curDocElm.TextProperties.Text != "")
                    found = true;
            }
            int indexText = i;

            // The first text is appended to whatever the caller passed in sTextGet.
            sTextGet = sTextGet + curDocElm.TextProperties.Text;

            // The search for the base tag starts again from the beginning of the collection, so
            // the first formatting start anywhere is taken, even one after the text. If there is
            // none, the list is returned empty although sTextGet already holds the first text.
            i = 0;
            //Get Start of Formatting
            while (!curDocElm.IsFormattingStart())
            {
                if (i >= docElmCollCount)
                    return arrayList;
                else
                    curDocElm = docElementCollection[i++];
            }
            string strTagContent = curDocElm.TagProperties.TagContent;
            // A start tag that directly follows the base tag is merged into it: the second tag
            // loses its <cf prefix and replaces the > of the first. For <cf a="1"> followed by <cf
            // b="2">, strTagContent becomes <cf a="1" b="2">. If the base tag is the last element,
            // this index throws and the caller's catch ends the write.
            curDocElm = docElementCollection[i];
            if (curDocElm.IsFormattingStart())
            {
                string newAttribute = curDocElm.TagProperties.TagContent;
                newAttribute = newAttribute.Replace("<cf", "");
                strTagContent = strTagContent.Replace(">", newAttribute);
                //Remove the second tag, because its attributes are merged into the first tag
                docElementCollection.RemoveAt(i);
                // Remove the end tag of the second tag.
                if (i < docElementCollection.Count)
                {
                    // The scan takes the first end tag at or after i, whatever lies in between. If
                    // none is found, the index runs past the collection and throws.
                    EDocElement curEndDocElm = docElementCollection[i];
                    while (!curEndDocElm.IsFormattingEnd())
                    {
                        i++;
                        curEndDocElm = docElementCollection[i];
                    }
                    docElementCollection.RemoveAt(i);
                    docElmCollCount = docElementCollection.Count;
                }
            }

            // fontFirst is the base formatting for the whole text, and the first unit takes
            // everything gathered in sTextGet so far.
            FormattingWrapper fontFirst = new FormattingWrapper(strTagContent);

            TextUnit tu = new TextUnit();
            string strText = sTextGet;
            tu.Text = strText;
            tu.Font = fontFirst;
            tu.IsFirstFont = false;
            arrayList.Add(tu);
            // Later units start one past the first text element, or after the base tag when that
            // lies further on.
            if (indexText > i)
                i = indexText;
            // The i th unit.
            int iUnit = 0;
            // The body also advances t, so each pass consumes the element at t plus any text and
            // tags it walks over. A lone last element is read but not processed.
            for (int t = i; t < docElmCollCount; t++)
            {
                tu = new TextUnit();
                curDocElm = docElementCollection[t++];
                if (t >= docElmCollCount)
                    break;
                int iTextStart = -1;
                // Get all none formatting text.
                while (!curDocElm.IsTag())
                {
                    // Line breaks made of CRLF elements are skipped and add no TextUnit. Each text
                    // element added gets its own TextUnit instance.
                    if (curDocElm.TextProperties.Text != "\r\n")
                    {
                        strText = curDocElm.TextProperties.Text;
                        sTextGet = sTextGet + strText;
                        tu.Text = strText;
                        tu.Font = fontFirst;
                        tu.IsFirstFont = false;


                        arrayList.Add(tu);
                        tu = new TextUnit();
                    }
                    // iTextStart remembers the last text element seen in this stretch; it stays -1
                    // if there was none.
                    iTextStart = t - 1;
                    if (t >= docElmCollCount)
                        return arrayList;
                    curDocElm = docElementCollection[t++];
                }
                bool switchedToStartTag = false;
                // An end tag directly followed by a start tag counts as a switch to that start
                // tag, whose formatting is used below. Otherwise t and iUnit are put back and the
                // end tag itself is used.
                if (curDocElm.IsFormattingEnd())
                {
                    iUnit++;
                    if (t >= docElmCollCount)
                        break;
                    EDocElement curDocElmTwo = docElementCollection[t++];
                    if (curDocElmTwo.IsFormattingStart())
                    {
                        switchedToStartTag = true;
                        curDocElm = curDocElmTwo;
                    }
                    else
                    {
                        t--;
                        iUnit--;
                    }
                }

                FormattingWrapper sFontSecond = new FormattingWrapper(curDocElm.TagProperties.TagContent);
                FormattingWrapper fontForOneUnit = null;

                // The parity of iUnit picks the formatting. Odd uses the tag's own formatting
                // alone; even lays it over fontFirst through GetOverwritedByFormatting. In C#, -1
                // % 2 is -1, so a negative odd count also takes the first branch. For start(basic)
                // a start(bold) b, iUnit is 0 at the bold tag, so b gets basic overwritten by
                // bold.
                if (iUnit % 2 != 0)
                {
                    fontForOneUnit = sFontSecond;
                }
                else
                {
                    fontForOneUnit = fontFirst.GetOverwritedByFormatting(sFontSecond);
                }
                // iUnit then rises by one after an end tag and falls by one after a start tag. In
                // the switched case curDocElm is the start tag, so this cancels the increment made
                // for the end tag. In the bold example, iUnit goes from 0 to -1.
                if (curDocElm.IsFormattingEnd())
                    iUnit++;
                else
                    iUnit--;
                if (t >= docElmCollCount)
                {
                    if (!switchedToStartTag && iTextStart != -1)
                    {
                        curDocElm = docElementCollection[iTextStart];
                        strText = curDocElm.TextProperties.Text;
                        sTextGet = sTextGet + strText;
                        tu.Text = strText;
                        tu.Font = fontForOneUnit;
                        tu.IsFirstFont = false;
                        arrayList.Add(tu);
                    }
                    return arrayList;
                }
                // Skips tags up to the next text element, which becomes one unit with
                // fontForOneUnit.
                curDocElm = docElementCollection[t];
                while (!curDocElm.IsText())
                {
                    if (t >= docElmCollCount)
                        return arrayList;
                    curDocElm = docElementCollection[t++];
                }
                // When the element at t is already text, t is not advanced in the loop above, and
                // the for loop's own increment steps past it.
                strText = curDocElm.TextProperties.Text;
                sTextGet = sTextGet + strText;
                tu.Text = strText;
                tu.Font = fontForOneUnit;
                tu.IsFirstFont = false;
                arrayList.Add(tu);
            }
            return arrayList;
        }
        /// <summary>
        /// Replaces the whole range value with the parsed text, then applies each unit's formatting
        /// to its span of characters. The spans start at 1 and move on by each unit's length, so
        /// units "ab" and "c" format characters 1 to 2 and then character 3. The first failure
        /// stops the remaining units from being formatted.
        /// </summary>
        internal static void WriteFontText(Range ran, EDocElementCollection docElementCollection)
        {
            Characters cs = null;
            Font f = null;
            try
            {
                string resultStr = "";
                ArrayList arrayList = ParseFontText(docElementCollection, ref resultStr);
                // The new value is set first so that the character spans below index into this
                // text.
                ran.Value2 = resultStr;
                int iArraySize = arrayList.Count;
                int iTemp = 1;
                TextUnit tu = new TextUnit();
                string sText = null;
                int letterCount = 0;
                for (int i = 0; i < iArraySize; i++)
                {
                    tu = (TextUnit)arrayList[i];
                    sText = tu.Text;
                    // Each unit's length moves the offset on, so the units must cover the text in
                    // order and without gaps, as ParseFontText builds them.
                    letterCount = sText.Length;
                    cs = ran.get_Characters(iTemp, letterCount);
                    f = cs.Font;
                    SetFont(f, tu.Font);
                    iTemp = iTemp + letterCount;
                    ExcelWrapper.Release(cs);
                    ExcelWrapper.Release(f);
                }
            }
            catch
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(f);
            }
            finally
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(f);
            }
        }

        /// <summary>
        /// Writes into part of a range: the parsed text replaces the characters iStart to iStart +
        /// iLen - 1, and unit offsets start at iStart. For iStart 4 and units of 2 and 3 letters,
        /// the spans are 4 to 5 and then 6 to 8.
        /// </summary>
        internal static void WriteFontText(Range ran, EDocElementCollection docElementCollection, int iStart, int iLen)
        {
            Characters cs = null;
            Characters cs1 = null;
            Font f = null;
            try
            {
                // cs1 covers the span being replaced, and setting its Text puts the parsed text in
                // that place.
                cs1 = ran.get_Characters(iStart, iLen);
                string resultStr = "";
                ArrayList arrayList = ParseFontText(docElementCollection, ref resultStr);
                cs1.Text = resultStr;
                int iArraySize = arrayList.Count;
                int iTemp = iStart;
                TextUnit tu = new TextUnit();
                string sText = null;
                int letterCount = 0;
                for (int i = 0; i < iArraySize; i++)
                {
                    tu = (TextUnit)arrayList[i];
                    sText = tu.Text;
                    letterCount = sText.Length;
                    cs = ran.get_Characters(iTemp, letterCount);
                    f = cs.Font;
                    SetFont(f, tu.Font);
                    iTemp = iTemp + letterCount;
                    ExcelWrapper.Release(cs);
                    ExcelWrapper.Release(f);
                }
                ExcelWrapper.Release(cs1);
            }
            catch
            {
                ExcelWrapper.Release(cs1);
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(f);
            }
            finally
            {
                ExcelWrapper.Release(f);
                ExcelWrapper.Release(cs1);
                ExcelWrapper.Release(cs);
            }
        }

        /// <summary>
        /// Replaces all of a chart title's text, obtained through Characters with Type.Missing,
        /// then formats each unit's span from character 1. The ChartTitle passed in is released in
        /// the finally block, so the caller must not use it afterwards.
        /// </summary>
        internal static void WriteFontText(ChartTitle ran, EDocElementCollection docElementCollection)
        {
            Characters cs = null;
            Characters cs1 = null;
            Font f = null;
            try
            {
                cs = ran.get_Characters(Type.Missing, Type.Missing);
                string resultStr = "";
                ArrayList arrayList = ParseFontText(docElementCollection, ref resultStr);
                cs.Text = resultStr;
                int iArraySize = arrayList.Count;
                int iTemp = 1;
                TextUnit tu = new TextUnit();
                string sText = null;
                int letterCount = 0;
                for (int i = 0; i < iArraySize; i++)
                {
                    tu = (TextUnit)arrayList[i];
                    sText = tu.Text;
                    letterCount = sText.Length;
                    cs1 = ran.get_Characters(iTemp, letterCount);
                    f = cs1.Font;
                    SetFont(f, tu.Font);
                    iTemp = iTemp + letterCount;
                    ExcelWrapper.Release(cs1);
                    ExcelWrapper.Release(f);
                }
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(f);
            }
            catch
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(cs1);
                ExcelWrapper.Release(f);
            }
            finally
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(cs1);
                ExcelWrapper.Release(ran);
                ExcelWrapper.Release(f);
            }
        }

        /// <summary>
        /// Same as the chart-title writer, for axis titles, except that the AxisTitle itself is not
        /// released here.
        /// </summary>
        internal static void WriteFontText(AxisTitle ran, EDocElementCollection docElementCollection)
        {
            Characters cs = null;
            Characters cs1 = null;
            Font f = null;
            try
            {
                cs = ran.get_Characters(Type.Missing, Type.Missing);
                string resultStr = "";
                ArrayList arrayList = ParseFontText(docElementCollection, ref resultStr);
                cs.Text = resultStr;
                int iArraySize = arrayList.Count;
                int iTemp = 1;
                TextUnit tu = new TextUnit();
                string sText = null;
                int letterCount = 0;
                for (int i = 0; i < iArraySize; i++)
                {
                    tu = (TextUnit)arrayList[i];
                    sText = tu.Text;
                    letterCount = sText.Length;
                    cs1 = ran.get_Characters(iTemp, letterCount);
                    f = cs1.Font;
                    SetFont(f, tu.Font);
                    ExcelWrapper.Release(f);
                    iTemp = iTemp + letterCount;
                    ExcelWrapper.Release(cs1);
                }
                ExcelWrapper.Release(cs);
            }
            catch
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(cs1);
                ExcelWrapper.Release(f);
            }
            finally
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(cs1);
                ExcelWrapper.Release(f);
            }
        }

        /// <summary>
        /// Sets a WordArt text effect's text to the parsed text and takes formatting from the first
        /// unit only, since the text effect gets a single font here. Bold and italic are set only
        /// when on; name and size are passed on as they are. The text effect is released at the
        /// end, so the caller must not use it afterwards.
        /// </summary>
        internal static void WriteWordArtFontText(TextEffectFormat te, EDocElementCollection docElementCollection)
        {
            string resultStr = "";
            ArrayList arrayList = ParseFontText(docElementCollection, ref resultStr);
            // No units means no formatting start tag or no text was found, so only the text is
            // written.
            if (arrayList.Count == 0)
            {

                te.Text = resultStr;
            }
            else
            {
                TextUnit tu = (TextUnit)arrayList[0];
                try
                {

                    // The text is set before the font properties, and any failure after that is
                    // swallowed; the text effect is still released below.
                    te.Text = resultStr;
                    if (Value2Bool(tu.Font.Bold))
                        te.FontBold = Microsoft.Office.Core.MsoTriState.msoTrue;
                    if (Value2Bool(tu.Font.Italic))
                        te.FontItalic = Microsoft.Office.Core.MsoTriState.msoTrue;
                    // An empty name or a zero size from the first unit is passed on unchanged.
                    te.FontName = tu.Font.FontName;
                    te.FontSize = tu.Font.Size;
                }
                catch
                {
                }
            }
            ExcelWrapper.Release(te);

        }

        /// <summary>
        /// Writes a text frame's full text through ShapeWrapperBase.SetShapeText, then formats each
        /// unit's span from character 1 through TextFrame.Characters.
        /// </summary>
        internal static void WriteFontText(TextFrame tf, EDocElementCollection docElementCollection)
        {
            Characters cs = null;
            Font f = null;
            try
            {
                string resultStr = "";
                ArrayList arrayList = ParseFontText(docElementCollection, ref resultStr);

                ShapeWrapperBase.SetShapeText(tf,resultStr);
                int iArraySize = arrayList.Count;
                int iTemp = 1;
                TextUnit tu = new TextUnit();
                string sText = null;
                int letterCount = 0;
                for (int i = 0; i < iArraySize; i++)
                {
                    tu = (TextUnit)arrayList[i];
                    sText = tu.Text;
                    letterCount = sText.Length;
                    cs = tf.Characters(iTemp, letterCount);
                    f = cs.Font;
                    SetFont(f, tu.Font);
                    iTemp = iTemp + letterCount;
                    ExcelWrapper.Release(cs);
                    ExcelWrapper.Release(f);
                }
            }
            catch
            {
                ExcelWrapper.Release(f);
                ExcelWrapper.Release(cs);
            }
            finally
            {
                ExcelWrapper.Release(f);
                ExcelWrapper.Release(cs);
            }
        }

        /// <summary>
        /// Partial text-frame writer: SetShapeText receives iStart and iLen for the span to
        /// replace, and unit offsets start at iStart.
        /// </summary>
        internal static void WriteFontText(TextFrame tf, EDocElementCollection docElementCollection, int iStart, int iLen)
        {
            Characters cs = null;
            Font f = null;
            try
            {
                string resultStr = "";
                ArrayList arrayList = ParseFontText(docElementCollection, ref resultStr);

                ShapeWrapperBase.SetShapeText(tf, resultStr, iStart, iLen);

                int iArraySize = arrayList.Count;
                int iTemp = iStart;
                TextUnit tu = new TextUnit();
                string sText = null;
                int letterCount = 0;
                for (int i = 0; i < iArraySize; i++)
                {
                    tu = (TextUnit)arrayList[i];
                    sText = tu.Text;
                    letterCount = sText.Length;
                    cs = tf.Characters(iTemp, letterCount);
                    f = cs.Font;
                    SetFont(cs.Font, tu.Font);
                    iTemp = iTemp + letterCount;
                    ExcelWrapper.Release(cs);
                    ExcelWrapper.Release(f);
                }
            }
            catch
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(f);
            }
            finally
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(f);
            }
        }

        /// <summary>
        /// Partial chart-title writer: it replaces characters iStart to iStart + iLen - 1, formats
        /// units from iStart, and releases the ChartTitle passed in when done.
        /// </summary>
        internal static void WriteFontText(ChartTitle tf, EDocElementCollection docElementCollection, int iStart, int iLen)
        {
            Characters cs = null;
            Characters cs1 = null;
            Font f = null;
            try
            {
                cs = tf.get_Characters(iStart, iLen);
                string resultStr = "";
                ArrayList arrayList = ParseFontText(docElementCollection, ref resultStr);
                cs.Text = resultStr;
                int iArraySize = arrayList.Count;
                int iTemp = iStart;
                TextUnit tu = new TextUnit();
                string sText = null;
                int letterCount = 0;
                for (int i = 0; i < iArraySize; i++)
                {
                    tu = (TextUnit)arrayList[i];
                    sText = tu.Text;
                    letterCount = sText.Length;
                    cs1 = tf.get_Characters(iTemp, letterCount);
                    SetFont(cs1.Font, tu.Font);
                    iTemp = iTemp + letterCount;
                    ExcelWrapper.Release(cs1);
                    ExcelWrapper.Release(f);
                }
            }
            catch
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(f);
                ExcelWrapper.Release(cs1);
            }
            finally
            {
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(cs1);
                ExcelWrapper.Release(f);
                ExcelWrapper.Release(tf);
            }
        }

        /// <summary>
        /// Partial axis-title writer with the same offset rule as the chart-title one; the
        /// AxisTitle is not released here.
        /// </summary>
        internal static void WriteFontText(AxisTitle tf, EDocElementCollection docElementCollection, int iStart, int iLen)
        {
            Characters cs = null;
            Characters cs1 = null;
            Font f = null;
            try
            {
                cs = tf.get_Characters(iStart, iLen);
                string resultStr = "";
                ArrayList arrayList = ParseFontText(docElementCollection, ref resultStr);
                cs.Text = resultStr;
                int iArraySize = arrayList.Count;
                int iTemp = iStart;
                TextUnit tu = new TextUnit();
                string sText = null;
                int letterCount = 0;
                for (int i = 0; i < iArraySize; i++)
                {
                    tu = (TextUnit)arrayList[i];
                    sText = tu.Text;
                    letterCount = sText.Length;
                    cs1 = tf.get_Characters(iTemp, letterCount);
                    f = cs1.Font;
                    SetFont(f, tu.Font);
                    iTemp = iTemp + letterCount;
                    ExcelWrapper.Release(cs1);
                    ExcelWrapper.Release(f);
                }
            }
            catch
            {
                ExcelWrapper.Release(cs1);
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(f);
            }
            finally
            {
                ExcelWrapper.Release(cs1);
                ExcelWrapper.Release(cs);
                ExcelWrapper.Release(f);
            }
        }
        /// <summary>
        /// Copies a FormattingWrapper's attributes onto an Excel font, each in its own try so that
        /// one failure does not stop the rest. The Boolean attributes are written only when they
        /// differ from the font's current value, while colour, name, size and underline are always
        /// written. If the current value cannot be unboxed to bool, as with DBNull, the cast throws
        /// and that attribute is left unchanged.
        /// </summary>
        internal static void SetFont(Font Font, FormattingWrapper fs)
        {
            try
            {
                bool bBold = Value2Bool(fs.Bold);
                bool bBold1 = (bool)Font.Bold;
                if (bBold1 != bBold)
                    Font.Bold = bBold;

            }
            catch
            {
            }

            try
            {
                // Colour goes through Colour2Uint and is written as a double, the reverse of the
                // Uint2Colour read in the Font constructor.
                Font.Color = (double)ConversionHelper.Colour2Uint(fs.Colour);
            }
            catch
            {
            }

            try
            {
                bool bItalic = Value2Bool(fs.Italic);
                bool bItali1 = (bool)Font.Italic;
                if (bItali1 != bItalic)
                    Font.Italic = bItalic;
            }
            catch
            {
            }

            // Name and size are written without comparison, so every span gets them even when they
            // already match.
            try
            {
                Font.Name = fs.FontName;
            }
            catch
            {
            }
            try
            {
                Font.Size = (double)fs.Size;
            }
            catch
            {
            }

            try
            {
                bool bStrikethrough = Value2Bool(fs.Strikethrough);
                bool bStrikethrough1 = (bool)Font.Strikethrough;
                if (bStrikethrough1 != bStrikethrough)
                    Font.Strikethrough = bStrikethrough;
            }
            catch
            {
            }

            try
            {
                bool bSubscript = Value2Bool(fs.Subscript);
                bool bSubscript1 = (bool)Font.Subscript;
                if (bSubscript1 != bSubscript)
                    Font.Subscript = bSubscript;
            }
            catch
            {
            }

            try
            {
                bool bSuperscript = Value2Bool(fs.Superscript);
                bool bSuperscript1 = (bool)Font.Superscript;
                if (bSuperscript1 != bSuperscript)
                    Font.Superscript = bSuperscript;
            }
            catch
            {
            }

            try
            {
                // The underline value comes from UnderlineType2Int and is written without
                // comparison.
                Font.Underline = (UnderlineType2Int(fs.UnderlineEx));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds only the attribute part of a formatting tag: font and size always, bold and
        /// italic only when on. The size is written in the invariant culture, as it is read.
        /// </summary>
        protected static string getFontString(string sName, double dSize, bool bBold, bool bItalic)
        {
            string result = "";
            string strName = "";
            try
            {
                strName = " font=" + "\"" + sName + "\"";
            }
            catch
            {
            }

            string strSize = "";
            try
            {
                strSize = " size=" + "\"" + dSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }
            catch
            {
            }

            string strBold = "";
            try
            {
                if (bBold)
                    strBold = " bold=\"on\"";
            }
            catch
            {
            }

            string strItalic = "";
            try
            {
                if (bItalic)
                    strItalic = " italic=\"on\"";
            }
            catch
            {
            }
            // A null name concatenates as empty, so the font attribute is always present and the
            // result always starts with a space. For name Serif, size 10.5, bold on and italic
            // off, the result is font="Serif" size="10.5" bold="on" preceded by one space, ready
            // to follow <cf.
            result = result + strName + strSize + strBold + strItalic;
            return result;
        }
    }
}
