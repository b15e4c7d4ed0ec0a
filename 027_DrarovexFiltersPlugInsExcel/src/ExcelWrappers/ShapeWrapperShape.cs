/*
 * Converts a generic drawing shape to and from the element stream, reading and writing only its
 * text. Going forward, it loads mShape with SetShape, skips any shape that IsShapeOrdinaryType
 * rejects, and emits the text-shape output inside shape start and end tags. Going backward, it
 * loads the shape again and applies the collection's font and text to its TextFrame. Errors from
 * that step become ServerApplicationConnectionException.
 */
using System;
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Xlsx=Drarovex.Interop.Excel;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperShape : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperShape()
        {
            mShapeType = ShapeType.shape;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();

            // A rejected shape produces no tags at all, so nothing is left open in the output.
            if (!IsShapeOrdinaryType(mShape))
                return;

            var docElem = EDocElement.CreateShapeStartTag(ShapeType.shape);
            docElem.SendOut(output);

            // parse actually only text shape
            ProcessTextShape(output, mParserWriterSettings);

            docElem = EDocElement.CreateShapeEndTag(ShapeType.shape);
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
                // Both COM objects are released here before the error is rethrown with the
                // original as its inner exception.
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
