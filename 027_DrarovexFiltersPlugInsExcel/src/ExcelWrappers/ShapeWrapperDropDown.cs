using System;

using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    /// <summary>
    /// Class <c>ShapeWrapperDropDown</c> serves as a wrapper for drop-down shape.
    /// It is a subclass of <see
    /// cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper" ></see> class.
    /// </summary>
    internal class ShapeWrapperDropDown : ShapeWrapper
    {
        /// <summary>
        /// Constructor <c>ShapeWrapperDropDown</c> evaluates an instance of drop-down
        /// shape wrapper.
        /// </summary>
        internal ShapeWrapperDropDown()
        {
            // The shape type set here is the tag name used for this drop-down's start and end
            // tags.
            mShapeType = ShapeType.dropdown;
        }

        /// <summary>
        /// Method <c>DoForwardConversion</c> sends the out drop-down shape.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoForwardConversion" ></seealso>
        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();

            // Drop-downs that are not of the ordinary type emit nothing, so the backward pass must
            // not expect an element for them.
            if (!IsShapeOrdinaryType(mShape))
                return;

            // The text is wrapped between drop-down start and end tags so that the backward pass
            // can locate it.
            DocElement docElement = EDocElements.EDocElement.CreateShapeStartTag(ShapeType.dropdown);
            docElement.SendOut(output);
            ProcessTextShape(output, mParserWriterSettings);
            docElement = EDocElements.EDocElement.CreateShapeEndTag(ShapeType.dropdown);
            docElement.SendOut(output);
        }

        /// <summary>
        /// Method <c>DoBackwardConversion</c> sets the drop-down shape.
        /// </summary>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the drop-down shape element.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoBackwardConversion" ></seealso>
        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            SetShape();
            Interop.Excel.TextFrame innerTextFrame = null;

            try
            {
                // The text frame is held in a local so it can be released in both the success path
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
