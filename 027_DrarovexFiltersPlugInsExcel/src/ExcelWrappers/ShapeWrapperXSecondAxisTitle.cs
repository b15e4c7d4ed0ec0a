/*
 * Converts the title of a chart's secondary x axis. Going forward, mXSecondAxisTitle is emitted
 * through ProcessAxisTitle inside xsecondaryaxis start and end tags. Going backward, the
 * collection's font and text are applied to that same title object.
 */
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
using Drarovex.Interop.Excel;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperXSecondAxisTitle : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperXSecondAxisTitle()
        {
            mShapeType = ShapeType.xsecondaryaxis;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            var docElem = EDocElement.CreateShapeStartTag(ShapeType.xsecondaryaxis);
            docElem.SendOut(output);
            ProcessAxisTitle(output, mXSecondAxisTitle);

            docElem = EDocElement.CreateShapeEndTag(ShapeType.xsecondaryaxis);
            docElem.SendOut(output);
        }

        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            // This works on the inherited title field directly, without SetShape, and does not
            // wrap errors as the shape-based wrappers do.
            EFormattingWrapper.WriteFontText(mXSecondAxisTitle, docElementCollection);
        }
    }
}
