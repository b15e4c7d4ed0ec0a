/*
 * Converts a chart's x-axis title. Going forward, ProcessAxisTitle writes mXAxisTitle between
 * xaxis start and end tags. Going backward, the collection's font and text are written directly
 * into that title.
 */
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperXAxisTitle : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperXAxisTitle()
        {
            mShapeType = ShapeType.xaxis;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            var docElem = EDocElement.CreateShapeStartTag(ShapeType.xaxis);
            docElem.SendOut(output);
            ProcessAxisTitle(output, mXAxisTitle);

            docElem = EDocElement.CreateShapeEndTag(ShapeType.xaxis);
            docElem.SendOut(output);
        }

        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            // There is no SetShape call and no exception wrapping here, so errors from
            // WriteFontText reach the caller as thrown.
            EFormattingWrapper.WriteFontText(mXAxisTitle, docElementCollection);
        }
    }
}
