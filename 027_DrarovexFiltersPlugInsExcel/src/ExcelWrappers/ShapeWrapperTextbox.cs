/*
 * Converts a textbox shape between the workbook and the element stream. SetShape must run first in
 * each direction so that mShape refers to the current shape. Going forward, only shapes that pass
 * IsShapeOrdinaryType are emitted, as text-shape output framed by textbox start and end tags.
 * Going backward, the collection's formatted text is written into the shape's TextFrame, and
 * failures are rethrown as ServerApplicationConnectionException.
 */
using System;
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Xlsx = Drarovex.Interop.Excel;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperTextbox : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperTextbox()
        {
            mShapeType = ShapeType.textbox;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();
            // Returning here leaves the output untouched for shapes that are not the ordinary
            // type.
            if (!IsShapeOrdinaryType(mShape))
                return;
            var docElem = EDocElement.CreateShapeStartTag(ShapeType.textbox);
            docElem.SendOut(output);
            // parse actually only text shape
            ProcessTextShape(output, mParserWriterSettings);

            docElem = EDocElement.CreateShapeEndTag(ShapeType.textbox);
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
                // The shape is released only on failure. The finally block releases the frame on
                // every path.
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
