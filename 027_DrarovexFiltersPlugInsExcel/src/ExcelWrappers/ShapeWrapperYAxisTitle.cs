/*
 * Converts a chart's y-axis title. Going forward, mYAxisTitle is written between yaxis start and
 * end tags through ProcessAxisTitle. Going backward, the collection's font and text are written
 * back into that title.
 */
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperYAxisTitle : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperYAxisTitle()
        {
            mShapeType = ShapeType.yaxis;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            var docElem = EDocElement.CreateShapeStartTag(ShapeType.yaxis);
            docElem.SendOut(output);
            ProcessAxisTitle(output, mYAxisTitle);

            docElem = EDocElement.CreateShapeEndTag(ShapeType.yaxis);
            docElem.SendOut(output);
        }

        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            // No shape is loaded and no exception is converted here. Failures from WriteFontText
            // propagate unchanged.
            EFormattingWrapper.WriteFontText(mYAxisTitle, docElementCollection);
        }
    }
}
