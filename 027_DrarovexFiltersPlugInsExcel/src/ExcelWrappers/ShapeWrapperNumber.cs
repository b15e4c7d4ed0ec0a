using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    /// <summary>
    /// Class <c>ShapeWrapperNumber</c> serves as a wrapper for number shape.
    /// It is a subclass of <see
    /// cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper"> class.
    /// </summary>
    internal class ShapeWrapperNumber : ShapeWrapper
    {
        /// <summary>
        /// Constructor <c>ShapeWrapperNumber</c> evaluates an instance of a
        /// number shape.
        /// </summary>
        internal ShapeWrapperNumber()
        {
            // The shape type set here is the tag name used for the number tags, and the backward
            // pass strips that same tag name.
            mShapeType = ShapeType.number;
        }

        /// <summary>
        /// Method <c>DoForwardConversion</c> sends the out number shape.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoForwardConversion" ></seealso>
        internal override void DoForwardConversion(IEvents output)
        {
            // This wrapper works on mRange, not on a shape, so it neither calls SetShape nor
            // checks the shape type.
            DocElement docElement = EDocElements.EDocElement.CreateShapeStartTag(ShapeType.number);
            docElement.SendOut(output);
            ProcessTextNumberCell(output);
            docElement = EDocElements.EDocElement.CreateShapeEndTag(ShapeType.number);
            docElement.SendOut(output);
        }

        /// <summary>
        /// Method <c>ProcessTextNumberCell</c> processes the processes the
        /// text in number shape.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        private void ProcessTextNumberCell(IEvents output)
        {
            ProcessTextNumber(mRange, output);
        }

        /// <summary>
        /// Method <c>DoBackwardConversion</c> sets the number shape.
        /// </summary>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the number shape element.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoBackwardConversion" ></seealso>
        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            // The main tag body still contains the number tag, which must be removed before the
            // text is written to the cell.
            string tempStr = docElementCollection.GetMainTagBody();
            tempStr = RemoveShapeTag(tempStr, mShapeType);
            // Value2 receives the translated text as a string, so Excel decides how to interpret
            // it when it is stored in the cell.
            mRange.Value2 = tempStr;
        }
    }
}
