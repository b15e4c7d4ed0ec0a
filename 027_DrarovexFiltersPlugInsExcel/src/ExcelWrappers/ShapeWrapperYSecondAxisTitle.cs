/*
 * Converts the title of a chart's secondary y axis. Going forward, ProcessAxisTitle emits
 * mYSecondAxisTitle between ysecondaryaxis start and end tags. Going backward, the collection's
 * font and text are written into that title.
 */
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperYSecondAxisTitle : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperYSecondAxisTitle()
        {
            mShapeType = ShapeType.ysecondaryaxis;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            var docElem = EDocElement.CreateShapeStartTag(ShapeType.ysecondaryaxis);
            docElem.SendOut(output);
            ProcessAxisTitle(output, mYSecondAxisTitle);

            docElem = EDocElement.CreateShapeEndTag(ShapeType.ysecondaryaxis);
            docElem.SendOut(output);
        }

        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            // The title field is used as it is, without SetShape, and any error from WriteFontText
            // propagates without being wrapped.
            EFormattingWrapper.WriteFontText(mYSecondAxisTitle, docElementCollection);
        }
    }
}
