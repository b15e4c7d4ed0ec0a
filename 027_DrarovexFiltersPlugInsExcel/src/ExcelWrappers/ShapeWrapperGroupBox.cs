using System;

using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    /// <summary>
    /// Class <c>ShapeWrapperGroupBox</c> serves as a wrapper for group box
    /// shape. It is a subclass of <see
    /// cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper"> class.
    /// </summary>
    internal class ShapeWrapperGroupBox : ShapeWrapper
    {
        /// <summary>
        /// Constructor <c>ShapeWrapperGroupBox</c> evaluates an instance of
        /// group box shape wrapper.
        /// </summary>
        internal ShapeWrapperGroupBox()
        {
            // The shape type set here is the tag name used for this group box's start and end
            // tags.
            mShapeType = ShapeType.groupbox;
        }

        /// <summary>
        /// Method <c>DoForwardConversion</c> sends the out group box shape.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoForwardConversion" ></seealso>
        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();

            // Group boxes that are not of the ordinary type emit nothing, so the backward pass
            // gets no element for them.
            if (!IsShapeOrdinaryType(mShape))
                return;

            // The text is wrapped between group box start and end tags so that the backward pass
            // can find it.
            DocElement docElement = EDocElements.EDocElement.CreateShapeStartTag(ShapeType.groupbox);
            docElement.SendOut(output);
            ProcessTextShape(output, mParserWriterSettings);
            docElement = EDocElements.EDocElement.CreateShapeEndTag(ShapeType.groupbox);
            docElement.SendOut(output);
        }

        /// <summary>
        /// Method <c>DoBackwardConversion</c> sets the group box shape.
        /// </summary>
        /// <param name="docElementCollection">the outer docElementCollection for the group box shape element.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoBackwardConversion" ></seealso>
        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            SetShape();
            Interop.Excel.TextFrame innerTextFrame = null;

            try
            {
                // The text frame is kept in a local so it can be released in both the success path
                // and the failure path.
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
