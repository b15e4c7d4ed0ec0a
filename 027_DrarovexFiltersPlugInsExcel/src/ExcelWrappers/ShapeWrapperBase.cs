using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.InternalSettings;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
using FilterFrameworkComApi = Drarovex.Interop.FilterFrameworkComApi;
using System.Collections.Generic;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
	using Excel = Drarovex.Interop.Excel;

	/// <summary>
	/// Shared static helpers for the Excel filter. Reading sends cell, shape, chart title, axis
	/// title and screen tip text out as document elements, with formatting tags and paragraph
	/// breaks. Writing puts translated text back and reapplies fonts run by run. Most failures are
	/// rethrown as ServerApplicationConnectionException with the original exception as the inner
	/// one.
	/// </summary>
	internal abstract class ShapeWrapperBase : ShapeWrapperBaseCore
	{
		#region Public Methods

		/// <summary>
		/// Send the displayed text of a cell out.
		/// </summary>
		/// <param name="range">Excel.Range</param>
		/// <param name="output">FilterFrameworkComApi.IEvents</param>
		internal static void ProcessTextNumber(Excel.Range range, FilterFrameworkComApi.IEvents output)
		{
			// Range.Text is the displayed string, so a number goes out as it appears in the cell
			// with its number format, not as the stored Value2.
			string str = range.Text.ToString();
			DocElementExternal.ProcessText(str, output);
		}

		/// <summary>
		/// Send hyperlink Screen Tip out.
		/// </summary>
		/// <param name="range">Excel.Range</param>
		/// <param name="output">FilterFrameworkComApi.IEvents</param>
		internal static void ProcessHyperlinkScreenTip(Excel.Range range, FilterFrameworkComApi.IEvents output)
		{
			Excel.Hyperlinks hls = null;
			Excel.Hyperlink hl = null;
			try
			{
				hls = range.Hyperlinks;
				// COM collections are 1-based, so index 1 is the first hyperlink on the range.
				hl = hls[1];
				string str = hl.ScreenTip;
				// An empty or null screen tip sends nothing, not even an empty pair of screentip
				// tags.
				if (str != null && str != "")
				{
					// The tip text is wrapped in screentip shape tags so it can be told apart from
					// the cell text on the way back.
					DocElement de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.screentip);
					de.SendOut(output);
					DocElementExternal.ProcessText(str, output);
					de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.screentip);
					de.SendOut(output);
				}
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(hls);
				ExcelWrapper.Release(hl);

				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			finally
			{
				ExcelWrapper.Release(hls);
				ExcelWrapper.Release(hl);
			}
		}

		/// <summary>
		/// Get text from a shape cell/chart point cell.
		/// </summary>
		/// <param name="range">An excel Range object.</param>
		/// <returns>The text of the cell.</returns>
		internal static string GetTextFromCell(Excel.Range range)
		{
			return range.Value2.ToString();
		}

		/// <summary>
		/// Check if a cell has paragraph marker.
		/// </summary>
		/// <param name="range">An excel Range object.</param>
		/// <param name="str">The text of the cell.</param>
		/// <returns>True if yes.</returns>
		internal static bool HasParagraph(Excel.Range range, ref string str)
		{
			string sText = null;

			try
			{
				sText = range.Value2.ToString();
				str = sText;
				string strCheckCarriageReturn = "\r";
				// Either a carriage return or a line feed alone counts as a paragraph marker. The
				// cell text is handed back through str whether or not a marker is found.
				if (sText.IndexOf(strCheckCarriageReturn) != -1)
				{
					return true;
				}
				strCheckCarriageReturn = "\n";
				if (sText.IndexOf(strCheckCarriageReturn) != -1)
				{
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Process each paragraph for a divide cell
		/// </summary>
		/// <param name="range">Range object to process</param>
		/// <param name="output">IEvents interface to write result to</param>
		/// <param name="eFormattingWrapper">EFormattingWrapper for text</param>
		/// <param name="str">The text of the cell.</param>
		/// <param name="parserWriterSettings">The parser writter settings</param>
		internal static void ProcessTextFormatPara(Excel.Range range, FilterFrameworkComApi.IEvents output, EFormattingWrapper eFormattingWrapper, string str, ParserWriterSettings parserWriterSettings)
		{
			try
			{
				// The text is split on '\n' only. A '\r' before it stays at the end of the
				// previous segment and counts toward that segment's length.
				string[] arrSplit = str.Split('\n');
				int i;
				int iSubStrStart,iSubStrLen;
				string strSplit;
				int iCount = arrSplit.Length;
				// Excel character positions are 1-based. After each segment the start moves past
				// the segment and one more for the removed '\n'. For "ab\ncd" the calls get (start
				// 1, length 2) and (start 4, length 2).
				iSubStrStart = 1;
				iSubStrLen = 0;
				for (i = 0; i < iCount; ++i)
				{
					strSplit = arrSplit[i];
					iSubStrLen = strSplit.Length;
					ProcessTextFormat(range, output, iSubStrStart, iSubStrLen, eFormattingWrapper, str, parserWriterSettings);
					iSubStrStart += iSubStrLen;
					iSubStrStart++;

					// A paragraph break goes between segments but not after the last one, so N
					// segments produce N-1 breaks.
					if (i != iCount - 1)
					{
						OuputParagraph(output);
					}
				}
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Output a paragraph break doc element
		/// </summary>
		/// <param name="output">IEvents interface to write result to</param>
		internal static void OuputParagraph(FilterFrameworkComApi.IEvents output)
		{
			DocElement de = DocElement.CreateParagraphBreakStandaloneTag();
			de.SendOut(output);
		}

		/// <summary>
		/// Process text format for a cell
		/// </summary>
		/// <param name="range">Range object to process</param>
		/// <param name="output">IEvents interface to write result to</param>
		/// <param name="eFormattingWrapper">EFormattingWrapper for text</param>
		/// <param name="str">The text of the cell.</param>
		/// <param name="parserWriterSettings">The parser writter settings</param>
		internal static void ProcessTextFormat(Excel.Range range, FilterFrameworkComApi.IEvents output, EFormattingWrapper eFormattingWrapper,string str, ParserWriterSettings parserWriterSettings)
		{
			try
			{
				// When the wrapper reports IsValid, the whole text goes out under one formatting
				// tag. Otherwise ReadFontText reads the formatting run by run. Both branches
				// reduce the formatting to its difference from the default first.
				if (eFormattingWrapper.IsValid)
				{
					eFormattingWrapper = eFormattingWrapper.GetDeltaToDefaultFormatting();
					ProcessSingleTextFormat(range, output, eFormattingWrapper, str);
				}
				else
				{
					eFormattingWrapper = eFormattingWrapper.GetDeltaToDefaultFormatting();
					ProcessMultiTextFormat(range, output, eFormattingWrapper, str, parserWriterSettings);
				}
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Process text format for a range.
		/// </summary>
		/// <param name="range">Range object to process</param>
		/// <param name="output">IEvents interface to write result to</param>
		/// <param name="iStart">Start of the text to process</param>
		/// <param name="iLen">length of the text to process</param>
		/// <param name="eFormattingWrapper">EFormattingWrapper for text</param>
		/// <param name="str">The text of the cell.</param>
		/// <param name="parserWriterSettings">The parser writter settings</param>
		internal static void ProcessTextFormat(Excel.Range range, FilterFrameworkComApi.IEvents output, int iStart, int iLen, EFormattingWrapper eFormattingWrapper, string str, ParserWriterSettings parserWriterSettings)
		{
			try
			{
				if (eFormattingWrapper.IsValid)
				{
					eFormattingWrapper = eFormattingWrapper.GetDeltaToDefaultFormatting();
					ProcessSingleTextFormat(range, output, iStart, iLen, eFormattingWrapper, str);
				}
				else
				{
					eFormattingWrapper = eFormattingWrapper.GetDeltaToDefaultFormatting();
					ProcessMultiTextFormat(range, output, iStart, iLen, eFormattingWrapper, str, parserWriterSettings);
				}
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Process single format text.
		/// </summary>
		/// <param name="range">Range object to process</param>
		/// <param name="output">IEvents interface to write result to</param>
		/// <param name="iStart">Start of the text to process</param>
		/// <param name="iLen">length of the text to process</param>
		/// <param name="eFormattingWrapper">EFormattingWrapper for text</param>
		/// <param name="str">The text of the cell.</param>
		internal static void ProcessSingleTextFormat(Excel.Range range, FilterFrameworkComApi.IEvents output, int iStart, int iLen, EFormattingWrapper eFormattingWrapper, string str)
		{
			try
			{
				DocElement de = null;

				// An empty segment, as between two consecutive line feeds, is sent as a paragraph
				// break instead of an empty formatting pair.
				if (iLen == 0)
				{
					de = DocElement.CreateParagraphBreakStandaloneTag();
					de.SendOut(output);
					return;
				}
				de = DocElementExternal.CreateFormattingStartTag(eFormattingWrapper.GetCfAttributes());
				de.SendOut(output);

				string strT = "";
				try
				{
					// iStart is a 1-based Excel position, so one is subtracted for the 0-based
					// Substring. If the span runs past the end of str, the text is sent as empty
					// and the formatting tags are still sent.
					strT = str.Substring(iStart - 1, iLen);
				}
				catch
				{
					strT = "";
				}
				DocElementExternal.ProcessText(strT, output);

				de = DocElement.CreateFormattingEndTag();
				de.SendOut(output);
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Process single format text.
		/// </summary>
		/// <param name="range">Range object to process</param>
		/// <param name="output">IEvents interface to write result to</param>
		/// <param name="eFormattingWrapper">EFormattingWrapper for text</param>
		/// <param name="str">The text of the cell.</param>
		internal static void ProcessSingleTextFormat(Excel.Range range, FilterFrameworkComApi.IEvents output, EFormattingWrapper eFormattingWrapper, string str)
		{
			try
			{
				// Whole-text overload: the entire string goes out under one formatting start and
				// end pair, with no check for empty text.
				DocElement de = DocElementExternal.CreateFormattingStartTag(eFormattingWrapper.GetCfAttributes());
				de.SendOut(output);
				DocElementExternal.ProcessText(str, output);
				de = DocElement.CreateFormattingEndTag();
				de.SendOut(output);
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Process multi format text.
		/// </summary>
		/// <param name="range">Range object to process</param>
		/// <param name="output">IEvents interface to write</param>
		/// <param name="iStart">Start of the text to process</param>
		/// <param name="iLen">Length of the text to process</param>
		/// <param name="eFormattingWrapper">EFormattingWrapper for text</param>
		/// <param name="str1">The text of the cell.</param>
		/// <param name="parserWriterSettings">The parser writter settings.</param>
		internal static void ProcessMultiTextFormat(Excel.Range range, FilterFrameworkComApi.IEvents output, int iStart, int iLen, EFormattingWrapper eFormattingWrapper, string str1, ParserWriterSettings parserWriterSettings)
		{
			try
			{
				EFormattingWrapper.ReadFontText(range, iStart, iLen, eFormattingWrapper, str1, output, parserWriterSettings);
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Process multi format text.
		/// </summary>
		/// <param name="range">Range object to process</param>
		/// <param name="output">IEvents interface to write</param>
		/// <param name="eFormattingWrapper">EFormattingWrapper for text</param>
		/// <param name="str1">The text of the cell.</param>
		/// <param name="parserWriterSettings">The parser writter settings.</param>
		internal static void ProcessMultiTextFormat(Excel.Range range, FilterFrameworkComApi.IEvents output, EFormattingWrapper eFormattingWrapper, string str1, ParserWriterSettings parserWriterSettings)
		{
			try
			{
				EFormattingWrapper.ReadFontText(range, eFormattingWrapper, str1, output, parserWriterSettings);
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Get text from a shape/associated chart axis title/associated chart plot area cell.
		/// </summary>
		/// <param name="tf">An excel TextFrame object.</param>
		/// <returns>The text of the cell.</returns>
		internal static string GetTextFromShape(Excel.TextFrame tf)
		{
			
			Excel.Characters chs = null;
			string text = "";
			
			try
			{
				chs = tf.Characters();

                // GetBlockText reads the characters through chs and tf. chs is released in
                // finally, and also in catch before the rethrow.
                text = ShapeWrapperBaseCore.GetBlockText(chs, tf);

				return text;
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(tf);

				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			finally
			{
				ExcelWrapper.Release(chs);
			}
		}

		/// <summary>
		/// Check if a cell has paragraph marker.
		/// </summary>
		/// <param name="tf">An excel TextFrame object.</param>
		/// <param name="str">The text of the cell.</param>
		/// <returns>True if yes.</returns>
		internal static bool HasParagraph(Excel.TextFrame tf, ref string str)
		{
			Excel.Characters chs = null;
			string text = "";
			
			try
			{
				chs = tf.Characters();
                text = ShapeWrapperBaseCore.GetBlockText(chs, tf);
				// The frame text is handed back through str before the marker check, so the caller
				// gets it even when the result is false.
				str = text;
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(tf);

				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			finally
			{
				ExcelWrapper.Release(chs);
			}
			// The same rule as the Range overload: a lone '\r' or a lone '\n' is enough to count
			// as a paragraph.
			string strCheckCarriageReturn = "\r";
			if (text.IndexOf(strCheckCarriageReturn) != -1)
			{
				return true;
			}
			strCheckCarriageReturn = "\n";
			if (text.IndexOf(strCheckCarriageReturn) != -1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Get text from a shape/associated chart axis title/associated chart plot area cell.
		/// </summary>
		/// <param name="tf">An excel AxisTitle object.</param>
		/// <returns>The text of the cell.</returns>
		internal static string GetTextFromATitle(Excel.AxisTitle tf)
		{
			string str = "";
			try
			{
				// Any failure to read the title text is ignored and the result is an empty string.
				str = tf.Text;
			}
			catch
			{
			}
			return str;
		}

		/// <summary>
		/// Check if a cell has paragraph marker.
		/// </summary>
		/// <param name="tf">An excel AxisTitle object.</param>
		/// <param name="str">The text of the cell.</param>
		/// <returns>True if yes.</returns>
		internal static bool HasParagraph(Excel.AxisTitle tf, ref string str)
		{
			string str1 = null;
			try
			{
				try
				{
					// An unreadable axis title is treated as empty text, so this overload returns
					// false instead of throwing.
					str1 = tf.Text;
				}
				catch
				{
					str1 = "";
				}
				str = str1;
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(tf);
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			string strCheckCarriageReturn = "\r";
			if (str1.IndexOf(strCheckCarriageReturn) != -1)
			{
				return true;
			}
			strCheckCarriageReturn = "\n";
			if (str1.IndexOf(strCheckCarriageReturn) != -1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Process each paragraph for a shape
		/// </summary>
		/// <param name="tf">TextFrame object to process</param>
		/// <param name="output">IEvents interface to write result to</param>
		/// <param name="str">The text of the shape</param>
		/// <param name="parserWriterSettings">The parser writter settings</param>
		internal static void ProcessTextFormatPara(Excel.TextFrame tf, FilterFrameworkComApi.IEvents output, string str, ParserWriterSettings parserWriterSettings)
		{
			string[] arrSplit = str.Split('\n');
			int i;
			int iSubStrStart,iSubStrLen;
			string strSplit;
			int iCount = arrSplit.Length;
			// Same 1-based segment arithmetic as the Range overload. The '\n' after each segment
			// is skipped by the extra increment.
			iSubStrStart = 1;
			iSubStrLen = 0;
			for (i = 0; i < iCount; ++i)
			{
				strSplit = arrSplit[i];
				iSubStrLen = strSplit.Length;
				ProcessTextFormat(tf, output, iSubStrStart, iSubStrLen, str, parserWriterSettings);
				iSubStrStart += iSubStrLen;
				iSubStrStart++;

				if (i != iCount - 1)
				{
					OuputParagraph(output);
				}
			}
		}

		/// <summary>
		/// Process text format for a shape
		/// </summary>
		/// <param name="textf">TextFrame object to process</param>
		/// <param name="output">IEvents interface to write result to</param>
		/// <param name="iStart">Start of the text to process</param>
		/// <param name="iLen">Length of the text to process</param>
		/// <param name="str">The text of the shape</param>
		/// <param name="parserWriterSettings">The parser writter settings</param>
		internal static void ProcessTextFormat(Excel.TextFrame textf, FilterFrameworkComApi.IEvents output, int iStart, int iLen,string str, ParserWriterSettings parserWriterSettings)
		{
			Excel.Characters chs = null;
			Excel.Font font = null;

			try
			{
				// The font is read only for this span, so IsValid reflects the formatting of the
				// current paragraph, not the whole frame.
				chs = textf.Characters(iStart, iLen);

				font = chs.Font;

				EFormattingWrapper ef = new EFormattingWrapper(font);
				if (ef.IsValid)
				{
					ef = ef.GetDeltaToDefaultFormatting();
					ProcessSingleTextFormat(textf, output, iStart, iLen, ef, str);
				}
				else
				{
					ef = ef.GetDeltaToDefaultFormatting();
					ProcessMultiTextFormat(textf, output, iStart, iLen, ef, str, parserWriterSettings);
				}
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(font);
				ExcelWrapper.Release(textf);

				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			finally
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(font);
			}
		}

		/// <summary>
		/// Process single format text.
		/// </summary>
		/// <param name="textf">TextFrame object to process</param>
		/// <param name="output">IEvents interface to write result to</param>
		/// <param name="iStart">Start of the text to process</param>
		/// <param name="iLen">Length of the text to process</param>
		/// <param name="eFormattingWrapper">EFormattingWrapper for text</param>
		/// <param name="str">The text of the shape</param>
		internal static void ProcessSingleTextFormat(Excel.TextFrame textf, FilterFrameworkComApi.IEvents output, int iStart, int iLen, EFormattingWrapper eFormattingWrapper, string str)
		{
			try
			{
				DocElement de = null;

				// A zero-length span becomes a paragraph break, as in the Range overload.
				if (iLen == 0)
				{
					de = DocElement.CreateParagraphBreakStandaloneTag();
					de.SendOut(output);
					return;
				}

				de = DocElementExternal.CreateFormattingStartTag(eFormattingWrapper.GetCfAttributes());
				de.SendOut(output);

				// This overload has no inner catch. An out-of-range span ends in the outer catch
				// and is rethrown.
				string strT = str.Substring(iStart - 1, iLen);

				DocElementExternal.ProcessText(strT, output);

				de = DocElement.CreateFormattingEndTag();
				de.SendOut(output);
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(textf);

				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Process multi-format text.
		/// </summary>
		/// <param name="textf">TextFrame object to process</param>
		/// <param name="output">IEvents interface to write result to</param>
		/// <param name="iStart">Start of the text to process</param>
		/// <param name="iLen">Length of the text to process</param>
		/// <param name="ef">EFormattingWrapper for text</param>
		/// <param name="str1">The text of the shape</param>
		/// <param name="parserWriterSettings">The parser writter settings</param>
		internal static void ProcessMultiTextFormat(Excel.TextFrame textf, FilterFrameworkComApi.IEvents output, int iStart, int iLen, EFormattingWrapper ef, string str1, ParserWriterSettings parserWriterSettings)
		{
			try
			{
				EFormattingWrapper.ReadFontText(textf, iStart, iLen, ef, str1, output, parserWriterSettings);
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(textf);

				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Process text format for a shape
		/// </summary>
		/// <param name="textf">TextFrame object to process</param>
		/// <param name="output">IEvents interface to write result to</param>
		/// <param name="str">The text of the shape</param>
		/// <param name="parserWriterSettings">The parser writter settings</param>
		internal static void ProcessTextFormat(Excel.TextFrame textf, FilterFrameworkComApi.IEvents output, string str, ParserWriterSettings parserWriterSettings)
		{
			Excel.Characters chs = null;
			Excel.Font font = null;
			try
			{
				chs = textf.Characters();
				font = chs.Font;
				EFormattingWrapper ef = new EFormattingWrapper(font);
				if (ef.IsValid)
				{
					ef = ef.GetDeltaToDefaultFormatting();
					ProcessSingleTextFormat(textf, output, ef, str);
				}
				else
				{
					ef = ef.GetDeltaToDefaultFormatting();
					ProcessMultiTextFormat(textf, output, ef, str, parserWriterSettings);
				}
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(textf);
				ExcelWrapper.Release(font);
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			finally
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(font);
			}
		}

		/// <summary>
		/// Remove shape tag from text.
		/// </summary>
		/// <param name="str">A text recved.</param>
		/// <returns>The text.</returns>
		internal static string RemoveShapeTag(string str, ShapeType cellType)
		{
			string searchTag = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.ShapeType2Tag(cellType);

			string strStart = "<" + searchTag + ">";
			string strEnd = "</" + searchTag + ">";

			// The first start tag and the last end tag are used, so tags of the same kind nested
			// inside are kept in the result.
			int iPos = str.IndexOf(strStart);
			if (iPos != -1)
			{
				int iStartLen = strStart.Length;
				str = str.Substring(iPos + iStartLen, str.Length - iPos - iStartLen);
			}
			else
				return "";

			iPos = str.LastIndexOf(strEnd);
			if (iPos != -1)
			{
				str = str.Substring(0, iPos);
			}
			// Text left outside the tags is moved inside them by FormatCFString.
			str = FormatCFString(str);

			return str;
		}

		/// <summary>
		/// Move CF tags to right.
		/// </summary>
		/// <param name="scf">A text.</param>
		/// <returns>A result string.</returns>
		internal static string FormatCFString(string scf)
		{
			// Moves text before the first tag to just after that tag, and text after the last tag
			// to just before that tag. For "ab<cf>x</cf>cd" the first step gives "<cf>abx</cf>cd"
			// and the second gives "<cf>abxcd</cf>". Input without '<' is returned unchanged.
			string str = "";
			string strStart = "<";
			string strEnd = ">";
			int iPos = scf.IndexOf(strStart);
			if (iPos == -1)
			{
				return scf;
			}
			string strLeftTextO = scf.Substring(0, iPos);
			if (strLeftTextO != "")
			{
				// The first '>' is taken as the end of the first tag. This assumes no '>' appears
				// in the leading text.
				int iTagEnd = scf.IndexOf(strEnd);
				if (iTagEnd != -1)
				{
					string strLeftTag = scf.Substring(iPos, iTagEnd - iPos + 1);
					str = strLeftTag;
					str += strLeftTextO;
					string strRight = scf.Substring(iTagEnd + 1, scf.Length - iTagEnd - 1);
					str += strRight;
					scf = str;
				}
			}
			iPos = scf.LastIndexOf(strEnd);
			if (iPos == -1)
			{
				return scf;
			}

			string strRightText = scf.Substring(iPos + 1, scf.Length - iPos - 1);

			if (strRightText != "")
			{
				// The last '<' is taken as the start of the closing tag that ends at the last '>'.
				int iTagStart = scf.LastIndexOf(strStart);
				if (iTagStart != -1)
				{
					string strLeft = scf.Substring(0, iTagStart);
					str = strLeft;
					str += strRightText;
					string strRightTag = scf.Substring(iTagStart, iPos - iTagStart + 1);
					str += strRightTag;
					scf = str;
				}
			}

			return scf;
		}

		/// <summary>
		/// Set back a cell fot TextFramet divide.
		/// </summary>
		/// <param name="tf">A container to set.</param>
		/// <param name="docElementCollection">A doc element collection.</param>
		internal static void BackWardTextFormatPara(Excel.Range tf, EDocElementCollection docElementCollection)
		{
			Excel.Characters chs = null;
			Excel.Font font = null;

			try
			{
				#region FormattingWrapper

				// space variable
				int iStart = 1;
				int iLen = 0;
				string sValue = "";
				ArrayList arrFont = new ArrayList();
				// Builds the full cell text and, for each unit, its 1-based start, its length and
				// the font runs parsed from its formatting elements. The index is also advanced
				// inside the loop body as elements are consumed.
				int iCollectionElements = docElementCollection.Count;
				for (int i = 0; i < iCollectionElements; ++i)
				{
					TextUnitEx unit = new TextUnitEx();
					string text = "";
					EDocElementCollection _docElementCollection = new EDocElementCollection();
					EDocElement element = docElementCollection[i++];
					ArrayList arrElementFont = new ArrayList();
					if (element.IsFormattingStart())
					{
						_docElementCollection.Add(element);
						element = docElementCollection[i++];
						_docElementCollection.Add(element);
						element = docElementCollection[i++];
						if (element.IsFormattingStart())
						{
							_docElementCollection.Add(element);
							element = docElementCollection[i++];
							bool IsTextOrNot = true;

							while (IsTextOrNot)
							{
								// Collecting stops at a text element that is exactly "\r\n". That
								// element ends the current unit and is not added to it.
								IsTextOrNot = element.IsText();
								if (IsTextOrNot)
								{
									if (element.TextProperties.Text == "\r\n")
									{
										IsTextOrNot = false;
										--i;
										break;
									}

									IsTextOrNot = true;
								}
								else
									IsTextOrNot = true;
								_docElementCollection.Add(element);
								// Guards the read below against running past the end of the
								// collection.
								if (i >= iCollectionElements)
									break;
								element = docElementCollection[i++];
							}
						}
						arrElementFont = EFormattingWrapper.ParseFontText(_docElementCollection, ref text);
					}
					else if (!element.IsText())
						continue;
					else
						text = element.TextProperties.Text;
					sValue += text;
					iLen = text.Length;
					unit.mStart = iStart;
					unit.mLen = iLen;
					unit.mArrayFont.AddRange(arrElementFont);
					iStart += iLen;
					arrFont.Add(unit);
				}
				// All text is written in one assignment first. Fonts are then applied by position,
				// so the recorded starts must match the final string exactly.
				tf.Value2 = sValue;

				for (int i = 0; i < arrFont.Count; ++i)
				{
					TextUnitEx unit = arrFont[i] as TextUnitEx;

					iStart = unit.mStart;
					iLen = unit.mLen;
					int iCount = unit.mArrayFont.Count;

					int iTmpStart = iStart;

					TextUnit tmpUnit = new TextUnit();
					string str = null;

					int iStrLen = 0;
					for (int j = 0; j < iCount; ++j)
					{
						tmpUnit = unit.mArrayFont[j] as TextUnit;
						str = tmpUnit.Text;
						iStrLen = str.Length;
						// Runs within a unit are laid end to end from the unit's start. With a
						// unit at 5 and runs "ab" and "cde", fonts go to (5,2) and (7,3).
						chs = tf.get_Characters(iTmpStart, iStrLen);
						font = chs.Font;
						EFormattingWrapper.SetFont(font, tmpUnit.Font);
						iTmpStart += iStrLen;
						// Each Characters and Font object is released right after use, so only the
						// last pair can still be held when finally runs.
						ExcelWrapper.Release(chs);
						ExcelWrapper.Release(font);

					}
				}

				#endregion
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(font);
				ExcelWrapper.Release(tf);

				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			finally
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(font);
			}
		}

		/// <summary>
		/// Set back a cell.
		/// </summary>
		/// <param name="range">A container to set.</param>
		/// <param name="docElementCollection">A doc element collection.</param>
		/// <param name="iStart">Start position.</param>
		/// <param name="iLen">length to set.</param>
		private void BackWardTextFormat(Excel.Range range, EDocElementCollection docElementCollection, int iStart, int iLen)
		{
			try
			{
				// Instance overload. Writing by position is left entirely to WriteFontText.
				EFormattingWrapper.WriteFontText(range, docElementCollection, iStart, iLen);
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Set back a shape.
		/// </summary>
		/// <param name="tf">TextFrame of shapes</param>
		/// <param name="str">A string to set.</param>
		internal static void SetShapeText(Excel.TextFrame tf, string str)
		{
			// Writes text to a shape frame. Text of 255 characters or more is written in blocks of
			// 255 because of how Characters is used here. Any exception is swallowed, so a failed
			// write leaves the shape partly set and the caller is not told.
			Excel.Characters chs = null;
			try
			{
				chs = tf.Characters();
				int iCnt = chs.Count;
				chs.Text = "";
				iCnt = chs.Count;

				// The quick path applies only when the cleared frame reports fewer than 255
				// characters and the new text is under 255 characters.
				if (iCnt < MAXTEXTCOUNT && str.Length < MAXTEXTCOUNT)
				{
					chs.Text = str;
					return;
				}

				// Clearing is repeated until Count reports zero, so the block writes below start
				// from an empty frame.
				while (iCnt != 0)
				{
					ExcelWrapper.Release(chs);
					chs = tf.Characters();
					chs.Text = "";
					iCnt = chs.Count;
				}
				ExcelWrapper.Release(chs);
				iCnt = str.Length;

				int iTmpStart = 0;
				if (iCnt > MAXTEXTCOUNT)
				{
					string tmpstr = "";
					// For 600 characters the blocks are positions 1–255 and 256–510, and the
					// remainder at 511 is 90 characters long. A string of exactly 255 characters
					// goes to the else branch and is written in one piece.
					while (iCnt > MAXTEXTCOUNT)
					{
						tmpstr = str.Substring(iTmpStart, MAXTEXTCOUNT);
						chs = tf.Characters(iTmpStart + 1, MAXTEXTCOUNT);
						chs.Text = tmpstr;
						ExcelWrapper.Release(chs);
						
						iCnt -= MAXTEXTCOUNT;
						iTmpStart += MAXTEXTCOUNT;
					}
					if (iCnt != 0)
					{
						tmpstr = str.Substring(iTmpStart, iCnt);
						chs = tf.Characters(iTmpStart + 1, (iCnt));
						chs.Text = tmpstr;
						ExcelWrapper.Release(chs);
					}
				}
				else
				{
					chs = tf.Characters();
					chs.Text = str;
					ExcelWrapper.Release(chs);
				}
			}
			catch
			{
				ExcelWrapper.Release(chs);
			}
			finally
			{
				ExcelWrapper.Release(chs);
			}
		}

		/// <summary>
		/// Set back a shape.
		/// </summary>
		/// <param name="tf">A shape of range.</param>
		/// <param name="str">A string to set.</param>
		/// <param name="iiStart">Start position.</param>
		/// <param name="iLen">Length to set.</param>
		internal static void SetShapeText(Excel.TextFrame tf, string str, int iiStart, int iLen)
		{
			Excel.Characters chs = null;
			try
			{
				// Same as the overload above, but limited to the span that starts at iiStart with
				// length iLen.
				chs = tf.Characters(iiStart, iLen);
				int iCnt = chs.Count;
				chs.Text = "";
				iCnt = chs.Count;

				if (iCnt < MAXTEXTCOUNT && str.Length < MAXTEXTCOUNT)
				{
					chs.Text = str;
					return;
				}

				while (iCnt != 0)
				{
					ExcelWrapper.Release(chs);
					chs = tf.Characters(iiStart, iLen);
					chs.Text = "";
					iCnt = chs.Count;
				}
				ExcelWrapper.Release(chs);
				iCnt = str.Length;

				int iTmpStart = 0;
				if (iCnt > MAXTEXTCOUNT)
				{
					string tmpstr = "";
					while (iCnt > MAXTEXTCOUNT)
					{
						tmpstr = str.Substring(iTmpStart, MAXTEXTCOUNT);
						// Block positions are counted from iiStart.
						chs = tf.Characters(iiStart + iTmpStart, MAXTEXTCOUNT);
						chs.Text = tmpstr;
						ExcelWrapper.Release(chs);
						
						iCnt -= MAXTEXTCOUNT;
						iTmpStart += MAXTEXTCOUNT;
					}
					if (iCnt != 0)
					{
						tmpstr = str.Substring(iTmpStart, iCnt);
						chs = tf.Characters(iiStart + iTmpStart, (iCnt));
						chs.Text = tmpstr;
						ExcelWrapper.Release(chs);
					}
				}
				else
				{
					chs = tf.Characters(iiStart, iLen);
					chs.Text = str;
					ExcelWrapper.Release(chs);
				}
			}
			catch
			{
				ExcelWrapper.Release(chs);
			}
			finally
			{
				ExcelWrapper.Release(chs);
			}
		}

		/// <summary>
		/// Set back a TextFrame by Paragraph.
		/// </summary>
		/// <param name="tf">TextFrame of shapes</param>
		/// <param name="docElementCollection">Translated content</param>
		internal static void BackWardTextFormatPara(Excel.TextFrame tf, EDocElementCollection docElementCollection)
		{
			Excel.Characters chs = null;
			Excel.Font font = null;

			try
			{
				#region FormattingWrapper

				// space variable
				int iStart = 1;
				int iLen = 0;
				string sValue = "";
				ArrayList arrFont = new ArrayList();
				int iCollectionElements = docElementCollection.Count;
				for (int i = 0; i < iCollectionElements; ++i)
				{
					TextUnitEx unit = new TextUnitEx();
					string text = "";
					EDocElementCollection _docElementCollection = new EDocElementCollection();
					EDocElement element = docElementCollection[i++];
					ArrayList arrElementFont = new ArrayList();
					if (element.IsFormattingStart())
					{
						_docElementCollection.Add(element);
						element = docElementCollection[i++];
						_docElementCollection.Add(element);
						element = docElementCollection[i++];
						if (element.IsFormattingStart())
						{
							_docElementCollection.Add(element);
							element = docElementCollection[i++];
							bool IsTextOrNot = true;

							// As in the Range version, the read below is guarded against running
							// past the end of the collection.
							while (IsTextOrNot)
							{
								IsTextOrNot = element.IsText();
								if (IsTextOrNot)
								{
									if (element.TextProperties.Text == "\r\n")
									{
										IsTextOrNot = false;
										--i;
										break;
									}

									IsTextOrNot = true;
								}
								else
									IsTextOrNot = true;
								_docElementCollection.Add(element);
								if (i >= iCollectionElements)
									break;
								element = docElementCollection[i++];
							}
						}
						arrElementFont = EFormattingWrapper.ParseFontText(_docElementCollection, ref text);
					}
					else if (!element.IsText())
						continue;
					else
						text = element.TextProperties.Text;
					sValue += text;
					iLen = text.Length;
					unit.mStart = iStart;
					unit.mLen = iLen;
					unit.mArrayFont.AddRange(arrElementFont);
					iStart += iLen;
					arrFont.Add(unit);
				}
				// SetShapeText is used in place of a direct assignment so that long text is
				// written in 255-character blocks.
				SetShapeText(tf, sValue);

				for (int i = 0; i < arrFont.Count; ++i)
				{
					TextUnitEx unit = arrFont[i] as TextUnitEx;

					iStart = unit.mStart;
					iLen = unit.mLen;
					int iCount = unit.mArrayFont.Count;

					int iTmpStart = iStart;

					TextUnit tmpUnit = new TextUnit();
					string str = null;

					int iStrLen = 0;
					for (int j = 0; j < iCount; ++j)
					{
						tmpUnit = unit.mArrayFont[j] as TextUnit;
						str = tmpUnit.Text;
						iStrLen = str.Length;
						chs = tf.Characters(iTmpStart, iStrLen);
						font = chs.Font;
						EFormattingWrapper.SetFont(font, tmpUnit.Font);
						iTmpStart += iStrLen;
						ExcelWrapper.Release(chs);
						ExcelWrapper.Release(font);
					}
				}

				#endregion
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(tf);
				ExcelWrapper.Release(font);

				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			finally
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(font);
			}
		}

		/// <summary>
		/// Set back a chart by Paragraph.
		/// </summary>
		/// <param name="tf">ChartTitle</param>
		/// <param name="docElementCollection">Translated content</param>
		internal static void BackWardTextFormatPara(Excel.ChartTitle tf, EDocElementCollection docElementCollection)
		{
			Excel.Characters chs = null;
			Excel.Font font = null;

			try
			{
				#region FormattingWrapper

				// space variable
				int iStart = 1;
				int iLen = 0;
				string sValue = "";
				ArrayList arrFont = new ArrayList();
				int iCollectionElements = docElementCollection.Count;
				// This overload expects the elements in groups of three, as one formatting start,
				// one text element and one formatting end per paragraph. A count that is not a
				// multiple of three makes the last group read past the end.
				for (int i = 0; i < iCollectionElements; i += 3)
				{
					EDocElementCollection _docElementCollection = new EDocElementCollection();
					TextUnitEx unit = new TextUnitEx();
					_docElementCollection.Add(docElementCollection[i]);
					_docElementCollection.Add(docElementCollection[i + 1]);
					_docElementCollection.Add(docElementCollection[i + 2]);
					string text = "";
					ArrayList arrElementFont = EFormattingWrapper.ParseFontText(_docElementCollection, ref text);
					// The text "~" marks an empty paragraph and becomes just the line break. Every
					// paragraph ends with "\r\n". For "A" followed by "~" the value is
					// "A\r\n\r\n", with units (1,3) and (4,2).
					if (text == "~")
						text = "\r\n";
					else
						text += "\r\n";
					sValue += text;
					iLen = text.Length;
					unit.mStart = iStart;
					unit.mLen = iLen;
					unit.mArrayFont.AddRange(arrElementFont);
					iStart += iLen;
					arrFont.Add(unit);
				}
				// The title text is set in full before the fonts are applied by position.
				tf.Text = sValue;

				for (int i = 0; i < arrFont.Count; ++i)
				{
					TextUnitEx unit = arrFont[i] as TextUnitEx;

					iStart = unit.mStart;
					iLen = unit.mLen;
					int iCount = unit.mArrayFont.Count;

					int iTmpStart = iStart;

					TextUnit tmpUnit = new TextUnit();
					string str = null;

					int iStrLen = 0;
					for (int j = 0; j < iCount; ++j)
					{
						tmpUnit = unit.mArrayFont[j] as TextUnit;
						str = tmpUnit.Text;
						iStrLen = str.Length;
						chs = tf.get_Characters(iTmpStart, iStrLen);
						font = chs.Font;
						EFormattingWrapper.SetFont(font, tmpUnit.Font);
						iTmpStart += iStrLen;
						ExcelWrapper.Release(chs);
						ExcelWrapper.Release(font);
					}
				}

				#endregion
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(tf);
				ExcelWrapper.Release(font);

				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			finally
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(font);
			}
		}

		/// <summary>
		/// Set back a chart by Paragraph.
		/// </summary>
		/// <param name="tf">axistitle</param>
		/// <param name="docElementCollection">Translated content</param>
		internal static void BackWardTextFormatPara(Excel.AxisTitle tf, EDocElementCollection docElementCollection)
		{
			Excel.Characters chs = null;
			Excel.Font font = null;

			try
			{
				#region FormattingWrapper

				// space variable
				int iStart = 1;
				int iLen = 0;
				string sValue = "";
				ArrayList arrFont = new ArrayList();
				int iCollectionElements = docElementCollection.Count;
				for (int i = 0; i < iCollectionElements; ++i)
				{
					TextUnitEx unit = new TextUnitEx();
					string text = "";
					EDocElementCollection _docElementCollection = new EDocElementCollection();
					EDocElement element = docElementCollection[i++];
					ArrayList arrElementFont = new ArrayList();
					if (element.IsFormattingStart())
					{
						_docElementCollection.Add(element);
						element = docElementCollection[i++];
						_docElementCollection.Add(element);
						element = docElementCollection[i++];
						if (element.IsFormattingStart())
						{
							_docElementCollection.Add(element);
							element = docElementCollection[i++];
							bool IsTextOrNot = true;

							// Element grouping is the same as in the TextFrame overload, with a
							// bounds check in the loop condition.
							while (IsTextOrNot&&i<iCollectionElements)
							{
								IsTextOrNot = element.IsText();
								if (IsTextOrNot)
								{
									if (element.TextProperties.Text == "\r\n")
									{
										IsTextOrNot = false;
										--i;
										break;
									}

									IsTextOrNot = true;
								}
								else
									IsTextOrNot = true;
								_docElementCollection.Add(element);
								element = docElementCollection[i++];
							}
						}
						arrElementFont = EFormattingWrapper.ParseFontText(_docElementCollection, ref text);
					}
					else if (!element.IsText())
						continue;
					else
						text = element.TextProperties.Text;
					sValue += text;
					iLen = text.Length;
					unit.mStart = iStart;
					unit.mLen = iLen;
					unit.mArrayFont.AddRange(arrElementFont);
					iStart += iLen;
					arrFont.Add(unit);
				}
				tf.Text = sValue;

				for (int i = 0; i < arrFont.Count; ++i)
				{
					TextUnitEx unit = arrFont[i] as TextUnitEx;

					iStart = unit.mStart;
					iLen = unit.mLen;
					int iCount = unit.mArrayFont.Count;

					int iTmpStart = iStart;

					TextUnit tmpUnit = new TextUnit();
					string str = null;

					int iStrLen = 0;
					for (int j = 0; j < iCount; ++j)
					{
						tmpUnit = unit.mArrayFont[j] as TextUnit;
						str = tmpUnit.Text;
						iStrLen = str.Length;
						chs = tf.get_Characters(iTmpStart, iStrLen);
						font = chs.Font;
						EFormattingWrapper.SetFont(font, tmpUnit.Font);
						iTmpStart += iStrLen;
						ExcelWrapper.Release(chs);
						ExcelWrapper.Release(font);
					}
				}

				#endregion
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(tf);
				ExcelWrapper.Release(font);

				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			finally
			{
				ExcelWrapper.Release(chs);
				ExcelWrapper.Release(font);
			}
		}

		/// <summary>
		/// Set back a chart.
		/// </summary>
		/// <param name="textf">A container to set.</param>
		/// <param name="docElementCollection">A doc element collection.</param>
		/// <param name="iStart">Start position.</param>
		/// <param name="iLen">Length to set.</param>
		internal static void BackWardTextFormat(Excel.AxisTitle textf, Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection, int iStart, int iLen)
		{
			try
			{
				EFormattingWrapper.WriteFontText(textf, docElementCollection, iStart, iLen);
			}
			catch (Exception ex)
			{
				ExcelWrapper.Release(textf);
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Set back a chart.
		/// </summary>
		/// <param name="textf">A container to set.</param>
		/// <param name="docElementCollection">A doc element collection.</param>
		/// <param name="iStart">Start position.</param>
		/// <param name="iLen">length to set.</param>
		internal static void BackWardTextFormat(Excel.ChartTitle textf, Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection, int iStart, int iLen)
		{
			try
			{
				// The title is released in finally on both success and failure, so the caller must
				// not use textf after this call.
				EFormattingWrapper.WriteFontText(textf, docElementCollection, iStart, iLen);
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
			finally
			{
				ExcelWrapper.Release(textf);
			}
		}

		/// <summary>
		/// Set back a shape.
		/// </summary>
		/// <param name="textf">A container to set.</param>
		/// <param name="docElementCollection">A doc element collection.</param>
		/// <param name="iStart">Start position.</param>
		/// <param name="iLen">length to set.</param>
		internal static void BackWardTextFormat(Excel.TextFrame textf, Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection, int iStart, int iLen)
		{
			try
			{
				EFormattingWrapper.WriteFontText(textf, docElementCollection, iStart, iLen);
			}
			catch (Exception ex)
			{
				throw new ServerApplicationConnectionException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Remove the shape tag.
		/// </summary>
		/// <param name="str">A string to remove.</param>
		/// <returns>A string removed.</returns>
		internal static string RemoveShapeTag(string str)
		{
			// Strips everything up to and including the first "<shape>" and from the last
			// "</shape>" on. If either tag is missing, only the side that was found is trimmed.
			// Unlike the typed overload, the text is not passed through FormatCFString.
			string strStart = "<shape>";
			string strEnd = "</shape>";

			int iPos = str.IndexOf(strStart);
			if (iPos != -1)
			{
				int iStartLen = strStart.Length;
				str = str.Substring(iPos + iStartLen, str.Length - iPos - iStartLen);
			}

			iPos = str.LastIndexOf(strEnd);
			if (iPos != -1)
			{
				str = str.Substring(0, iPos);
			}

			return str;
		}

		/// <summary>
		/// Remove the word art tag.
		/// </summary>
		/// <param name="str">A string to remove.</param>
		/// <returns>A string removed.</returns>
		internal static string RemoveWordArtTag(string str)
		{
			// Works the same way as RemoveShapeTag, with wordart tags.
			string strStart = "<wordart>";
			string strEnd = "</wordart>";

			int iPos = str.IndexOf(strStart);
			if (iPos != -1)
			{
				int iStartLen = strStart.Length;
				str = str.Substring(iPos + iStartLen, str.Length - iPos - iStartLen);
			}

			iPos = str.LastIndexOf(strEnd);
			if (iPos != -1)
			{
				str = str.Substring(0, iPos);
			}

			return str;
		}
		#endregion

		#region Methods
		protected ShapeWrapperBase()
		{
		}

		#endregion

	}
}
