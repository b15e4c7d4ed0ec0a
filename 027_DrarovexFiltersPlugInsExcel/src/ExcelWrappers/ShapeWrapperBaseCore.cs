/*
 * Helpers shared by shape wrappers that read text and font formatting from an Excel text frame and
 * turn them into formatting tags and text events. GetBlockText reads long character ranges in
 * chunks of at most MAXTEXTCOUNT characters. IsSingleFormat decides whether one font covers a
 * whole range. The Process methods emit start tag, text, end tag sequences in one of three ways:
 * from one formatting wrapper, from a nested XML tree, or through EFormattingWrapper.ReadFontText.
 * Failures are rethrown as ServerApplicationConnectionException, in most cases after releasing the
 * COM objects passed in.
 */
using System.Xml;
using System;
using Drarovex.Interop.Excel;
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
using Shape = Drarovex.Interop.Excel.Shape;
using TextFrame = Drarovex.Interop.Excel.TextFrame;
using Characters = Drarovex.Interop.Excel.Characters;
using Font = Drarovex.Interop.Excel.Font;
using Drarovex.Filters.PlugIns.Excel.InternalSettings;
using Drarovex.Filters.PlugIns.Excel.Shared;
using EDE = Drarovex.Filters.PlugIns.Excel.EDocElements;
using EADT = Drarovex.Filters.PlugIns.Excel.EDocElements;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
  internal abstract class ShapeWrapperBaseCore
  {

    /// <summary>
    /// Chunk length used by GetBlockText once a range holds 256 or more characters.
    /// </summary>
    protected const int MAXTEXTCOUNT = 255;

    /// <summary>
    /// Returns true only if none of the nine font properties checked comes back as DBNull, which
    /// Excel returns when a property varies across the range. Any exception also yields false. The
    /// font and the last value tested are released on every return path.
    /// </summary>
    internal static bool IsSingleFormat(Characters cs)
    {
      Font font = null;
      object tested = null;
      try
      {
        font = cs.Font;

        tested = font.Bold;
        if (tested == DBNull.Value)
        {
          ExcelWrapper.Release(tested);
          ExcelWrapper.Release(font);
          return false;
        }
        tested = font.Color;
        if (tested == DBNull.Value)
        {
          ExcelWrapper.Release(tested);
          ExcelWrapper.Release(font);
          return false;
        }
        tested = font.Italic;
        if (tested == DBNull.Value)
        {
          ExcelWrapper.Release(tested);
          ExcelWrapper.Release(font);
          return false;
        }
        tested = font.Name;
        if (tested == DBNull.Value)
        {
          ExcelWrapper.Release(tested);
          ExcelWrapper.Release(font);
          return false;
        }
        tested = font.Size;
        if (tested == DBNull.Value)
        {
          ExcelWrapper.Release(tested);
          ExcelWrapper.Release(font);
          return false;
        }
        tested = font.Strikethrough;
        if (tested == DBNull.Value)
        {
          ExcelWrapper.Release(tested);
          ExcelWrapper.Release(font);
          return false;
        }
        tested = font.Subscript;
        if (tested == DBNull.Value)
        {
          ExcelWrapper.Release(tested);
          ExcelWrapper.Release(font);
          return false;
        }
        tested = font.Superscript;
        if (tested == DBNull.Value)
        {
          ExcelWrapper.Release(tested);
          ExcelWrapper.Release(font);
          return false;
        }
        tested = font.Underline;
        if (tested == DBNull.Value)
        {
          ExcelWrapper.Release(tested);
          ExcelWrapper.Release(font);
          return false;
        }
      }
      catch
      {
        ExcelWrapper.Release(tested);
        ExcelWrapper.Release(font);
        return false;
      }
      ExcelWrapper.Release(tested);
      ExcelWrapper.Release(font);
      return true;
    }

    /// <summary>
    /// Returns the node's inner XML up to its first '&lt;', which is the text before any child
    /// element. For example, "abc&lt;b&gt;d&lt;/b&gt;" gives "abc". Text with no '&lt;' is returned
    /// whole.
    /// </summary>
    internal string GetNearText(XmlNode xn)
    {
      string str = xn.InnerXml;
      int pos = str.IndexOf("<");

      //if str no <
      if (-1 == pos)
      {
        return str;
      }

      str = str.Substring(0, pos);
      return str;
    }

    /// <summary>
    /// Builds the cf attribute string only from the font settings that differ from the default
    /// formatting.
    /// </summary>
    internal static string GetCfString(Font font)
    {
      EFormattingWrapper ewa = new EFormattingWrapper(font);
      ewa = ewa.GetDeltaToDefaultFormatting();
      return ewa.GetCfAttributes();
    }

    /// <exception cref="Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException" />
    internal static string GetBlockText(Characters cs, TextFrame tf)
    {
      // Ranges under 256 characters are read in a single call, and a failed read there gives an
      // empty string instead of an exception.
      int count = cs.Count;
      if (count < 256)
      {
        string s;
        try
        {
          s = cs.Text;
        }
        catch
        {
          s = "";
        }
        return (s);
      }
      Characters cs1 = null;
      Characters cs2 = null;
      string temp = "";
      int start = 1;
      int step = ShapeWrapperBaseCore.MAXTEXTCOUNT;
      try
      {

        // Reads the text in 255-character chunks and keeps the final partial chunk in cs1. For a
        // count of 600: the first pass reads positions 1 to 255, leaving a count of 345 and a
        // start of 256. The second pass reads 256 to 510, leaving a count of 90, and sets cs1 to
        // Characters(511, 90). The loop then ends and cs1 is appended. A chunk whose Text read
        // throws is skipped.
        while (count > ShapeWrapperBaseCore.MAXTEXTCOUNT)
        {
          cs2 = tf.Characters(start, step);
          try
          {
            temp += cs2.Text;
          }
          catch { }
          ExcelWrapper.Release(cs2);
          count -= ShapeWrapperBaseCore.MAXTEXTCOUNT;
          start += ShapeWrapperBaseCore.MAXTEXTCOUNT;
          if (count > ShapeWrapperBaseCore.MAXTEXTCOUNT)
          {
            step = ShapeWrapperBaseCore.MAXTEXTCOUNT;
          }
          else
          {
            step = count;
            cs1 = tf.Characters(start, count);
          }
        }
        if (count > 0)
        {
          try
          {
            temp += cs1.Text;
            ExcelWrapper.Release(cs1);
          }
          catch { }
        }
      }
      catch (System.Exception ex)
      {
        ExcelWrapper.Release(cs);
        ExcelWrapper.Release(cs1);
        ExcelWrapper.Release(cs2);
        ExcelWrapper.Release(tf);
        throw new ServerApplicationConnectionException(ex.Message, ex);
      }
      finally
      {
        ExcelWrapper.Release(cs1);
        ExcelWrapper.Release(cs2);
      }
      return temp;
    }

    /// <exception cref="Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException" />
    internal static void ProcessSingleTextFormat(TextFrame textf, IEvents output,
      EFormattingWrapper eFormattingWrapper, string str)
    {
      // Wraps the whole string in a single formatting start tag built from the wrapper's cf
      // attributes, followed by the matching end tag.
      try
      {
        {
          //Construct format start tag
          DocElement docElement = DocElementExternal.CreateFormattingStartTag(eFormattingWrapper.GetCfAttributes());
          //Output
          docElement.SendOut(output);
        }
        //Output text
        {
          //Output text
          DocElementExternal.ProcessText(str, output);
        }
        {
          //Construct format end tag
          DocElement docElement = DocElement.CreateFormattingEndTag();
          //Output
          docElement.SendOut(output);
        }
      }
      catch (System.Exception e)
      {
        //Exception handling
        ExcelWrapper.Release(textf);
        throw new ServerApplicationConnectionException(e.Message, e);
      }
    }

    /// <summary>
    /// Treats a node as an element whenever its outer XML contains '&gt;'. Text nodes escape that
    /// character, so they return false.
    /// </summary>
    internal static bool IsTag(XmlNode xn)
    {
      if (-1 == xn.OuterXml.IndexOf(">"))
      {
        return false;
      }
      return true;
    }

    /// <exception cref="Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException" />
    internal static void ProcessSubBranchText(XmlNode xnn, IEvents output)
    {

      // Each element level gets its own start and end formatting tags, so XML nesting becomes
      // nested formatting. Child text is sent in document order between the tags.
      try
      {
        {
          //Construct format start tag
          DocElement docElement = DocElementExternal.CreateFormattingStartTag(xnn);
          //Output
          docElement.SendOut(output);
        }

        int branckNumber = xnn.ChildNodes.Count;
        for (int i = 0; i < branckNumber; ++i)
        {
          XmlNode child = xnn.ChildNodes[i];
          if (IsTag(child))
          {
            ProcessSubBranchText(child, output);
            continue;
          }

          {
            string text = child.InnerText;

            //Output text
            DocElementExternal.ProcessText(text, output);
          }
        }

        {
          //Construct format end tag
          DocElement docElement = DocElement.CreateFormattingEndTag();
          //Output
          docElement.SendOut(output);
        }
      }
      catch (System.Exception e)
      {
        // This catch runs at every recursion level, so a failure deep in the tree reaches the
        // caller wrapped once for each enclosing level.
        throw new ServerApplicationConnectionException(e.Message, e);
      }
    }

    /// <exception cref="Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException" />
    internal static void ProcessMultiTextFormat(TextFrame textf, IEvents output,
      EFormattingWrapper eFormattingWrapper, string str1, ParserWriterSettings parserWriterSettings)
    {

      // Mixed-format text is handled entirely by EFormattingWrapper.ReadFontText. This method only
      // adds the textf release and the exception wrapping when that call fails.
      try
      {
        EFormattingWrapper.ReadFontText(textf, eFormattingWrapper, str1, output, parserWriterSettings);
      }
      catch (System.Exception e)
      {
        //Exception handling
        ExcelWrapper.Release(textf);
        throw new ServerApplicationConnectionException(e.Message, e);
      }
    }

  }
}
