using System;

using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    /// <summary>
    /// Class <c>ShapeWrapperComment</c> serves as a wrapper for comment
    /// shape. It is a subclass of <see
    /// cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper"> class.
    /// </summary>
    internal class ShapeWrapperComment : ShapeWrapper
    {
        /// <summary>
        /// Constructor <c>ShapewrapperComment</c> creates an instance of
        /// comment shape wrapper.
        /// </summary>
        internal ShapeWrapperComment()
        {
            mShapeType = ShapeType.comment;
        }

        /// <summary>
        /// Method <c>DoForwardConversion</c> sends the out comment shape.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoForwardConversion" ></seealso>
        internal override void DoForwardConversion(IEvents output)
        {
            // SetShape must run first because every later step reads mShape, which it sets.
            SetShape();

            // Shapes that are not of the ordinary type are skipped entirely, so no start or end
            // tag is emitted and the tagged document holds no entry for them.
            if (!IsShapeOrdinaryType(mShape))
                return;

            // The start tag, the text and the end tag go out in this order so the backward pass
            // can find the comment text between matching comment tags.
            DocElement docElement = EDocElements.EDocElement.CreateShapeStartTag(ShapeType.comment);
            docElement.SendOut(output);
            ProcessTextShape(output, mParserWriterSettings);
            docElement = EDocElements.EDocElement.CreateShapeEndTag(ShapeType.comment);
            docElement.SendOut(output);
        }

        /// <summary>
        /// Method <c>DoBackwardConversion</c> writes the text of the comment shape.
        /// </summary>
        /// <param name="docElementCollection"><see cref="Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection"/>
        /// that represents the shape element in DRAROVEXTag format file.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoBackwardConversion" ></seealso>
        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            SetShape();
            Interop.Excel.TextFrame innerTextFrame = null;

            try
            {
                // The text frame is kept in a local so it can be released in every path, whether
                // the write succeeds or fails.
                innerTextFrame = mShape.TextFrame;
                EFormattingWrapper.WriteFontText(innerTextFrame, docElementCollection);
            }
            catch (Exception e)
            {
                ExcelWrapper.Release(mShape);
                ExcelWrapper.Release(innerTextFrame);
                throw new Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                ExcelWrapper.Release(innerTextFrame);
            }
        }
    }
}
