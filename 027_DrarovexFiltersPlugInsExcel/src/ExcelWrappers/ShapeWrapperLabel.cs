using System;

using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    /// <summary>
    /// Class <c>ShapeWrapperLabel</c> serves as a wrapper for label shape.
    /// It is a subclass of <see
    /// cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper"> class.
    /// </summary>
    internal class ShapeWrapperLabel : ShapeWrapper
    {
        /// <summary>
        /// Constructor <c>ShapeWrapperLabel</c> evaluates an instance of
        /// label shape wrapper.
        /// </summary>
        internal ShapeWrapperLabel()
        {
            // The shape type set here is the tag name used for this label's start and end tags.
            mShapeType = ShapeType.label;
        }

        /// <summary>
        /// Method <c>DoForwardConversion</c> sends the out label shape.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoForwardConversion" ></seealso>
        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();

            // Labels that are not of the ordinary type emit nothing, so the backward pass gets no
            // element for them.
            if (!IsShapeOrdinaryType(mShape))
                return;

            // The text is wrapped between label start and end tags so that the backward pass can
            // find it.
            DocElement docElement = EDocElements.EDocElement.CreateShapeStartTag(ShapeType.label);
            docElement.SendOut(output);
            ProcessTextShape(output, mParserWriterSettings);
            docElement = EDocElements.EDocElement.CreateShapeEndTag(ShapeType.label);
            docElement.SendOut(output);
        }

        /// <summary>
        /// Method <c>DoBackwardConversion</c> sets the label shape.
        /// </summary>
        /// <param name="docElementCollection">the outer docElementCollection for the label shape element.</param>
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
