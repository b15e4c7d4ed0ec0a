using System;

using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    /// <summary>
    /// Class <c>ShapeWrapperEditBox</c> serves as a wrapper for edit box
    /// shape. It is a subclass of <see
    /// cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper"> class.
    /// </summary>
    internal class ShapeWrapperEditBox : ShapeWrapper
    {
        /// <summary>
        /// Constructor <c>ShapeWrapperEditBox</c> evaluates an instance of
        /// edit box shape wrapper.
        /// </summary>
        internal ShapeWrapperEditBox()
        {
            // The shape type set here is the tag name used for this edit box's start and end tags.
            mShapeType = ShapeType.editbox;
        }

        /// <summary>
        /// Method <c>DoForwardConversion</c> sends the out edit box shape.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoForwardConversion" ></seealso>
        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();

            // Edit boxes that are not of the ordinary type emit nothing, so the backward pass gets
            // no element for them.
            if (!IsShapeOrdinaryType(mShape))
                return;

            // The text is sent between edit box start and end tags so that the backward pass can
            // find it.
            DocElement docElement = EDocElements.EDocElement.CreateShapeStartTag(ShapeType.editbox);
            docElement.SendOut(output);
            ProcessTextShape(output, mParserWriterSettings);
            docElement = EDocElements.EDocElement.CreateShapeEndTag(ShapeType.editbox);
            docElement.SendOut(output);
        }

        /// <summary>
        /// Method <c>DoBackwardConversion</c> sets the edit box shape.
        /// </summary>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the edit box shape element.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoBackwardConversion" ></seealso>
        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            SetShape();
            Interop.Excel.TextFrame innerTextFrame = null;

            try
            {
                // The text frame is kept in a local so it can be released whether the write
                // succeeds or fails.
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
