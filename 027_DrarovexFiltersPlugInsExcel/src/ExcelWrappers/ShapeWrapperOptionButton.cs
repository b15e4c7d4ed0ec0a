/*
 * Converts an option button between the workbook and the filter's element stream. Going forward,
 * it loads the shape and returns early unless IsShapeOrdinaryType accepts it. Otherwise it wraps
 * the text-shape output in optionbutton start and end tags. Going backward, it loads the shape
 * again and writes the collection's font and text into the shape's TextFrame. Any failure there is
 * rethrown as ServerApplicationConnectionException.
 */
using System;
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Xlsx= Drarovex.Interop.Excel;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperOptionButton : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperOptionButton()
        {
            mShapeType = ShapeType.optionbutton;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            this.SetShape();
            // A shape that fails this check sends nothing to output, not even empty optionbutton
            // tags.
            if (!IsShapeOrdinaryType(mShape))
                return;
            var docElem = EDocElement.CreateShapeStartTag(ShapeType.optionbutton);
            docElem.SendOut(output);
            // parse actually only text shape
            this.ProcessTextShape(output, mParserWriterSettings);

            docElem = EDocElement.CreateShapeEndTag(ShapeType.optionbutton);
            docElem.SendOut(output);
        }

        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            SetShape();

            Xlsx.TextFrame objTextFrame = null;

            try
            {
                objTextFrame = mShape.TextFrame;

                EFormattingWrapper.WriteFontText(objTextFrame, docElementCollection);
            }
            catch (Exception e)
            {
                // On this path the shape itself is released as well as the frame, before the error
                // is wrapped and rethrown.
                ExcelWrapper.Release(mShape);
                ExcelWrapper.Release(objTextFrame);
                throw new ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                ExcelWrapper.Release(objTextFrame);
            }
        }
    }
}
