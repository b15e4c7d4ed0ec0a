/*
 * Converts an Excel auto shape in both directions. Forward conversion writes an autoshape start
 * tag, the shape's text and an end tag to the output events. Backward conversion writes text and
 * font formatting from a document element collection back into the shape's text frame. Both paths
 * call SetShape before anything reads mShape.
 */
using System;
using Drarovex.Interop.Excel;
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
using EADT = Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
  internal class ShapeWrapperAutoShape : ShapeWrapper
  {
    #region PubliceMembersConstructor
    internal ShapeWrapperAutoShape()
    {
      mShapeType = ShapeType.autoshape;
    }
    #endregion

    #region ShapeWrapperMembers
    internal override void DoForwardConversion(IEvents output)
    {
      SetShape();
      // Shapes rejected by IsShapeOrdinaryType produce no output at all, not even an empty start
      // and end tag pair.
      if (!ShapeWrapper.IsShapeOrdinaryType(mShape))
      {
        return;
      }
      DocElement startTagDocElement = EADT.EDocElement.CreateShapeStartTag(ShapeType.autoshape);
      //Output start tag
      startTagDocElement.SendOut(output);

      // The text and its formatting are emitted between the two tags, using the settings held in
      // mParserWriterSettings.
      ProcessTextShape(output, mParserWriterSettings);

      DocElement endTagDocElement = EADT.EDocElement.CreateShapeEndTag(ShapeType.autoshape);
      //Output end tag
      endTagDocElement.SendOut(output);
    }
    #endregion

    #region BackWardConversation
    /// <exception cref="Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException" />
    internal override void DoBackwardConversion(EADT.EDocElementCollection docElementCollection)
    {
      SetShape();
      TextFrame textf = null;
      // Any failure while reading the text frame or writing font text is rethrown as
      // ServerApplicationConnectionException, after the shape and text frame are released.
      try
      {
        textf = mShape.TextFrame;
        EFormattingWrapper.WriteFontText(textf, docElementCollection);
      }
      catch (System.Exception e)
      {
        //Exception handling
        ExcelWrapper.Release(mShape);
        ExcelWrapper.Release(textf);
        throw new ServerApplicationConnectionException(e.Message, e);
      }
      finally
      {
        // Runs on every exit path, so the text frame reference is also released after a successful
        // write.
        ExcelWrapper.Release(textf);
      }
    }
    #endregion
  }
}
