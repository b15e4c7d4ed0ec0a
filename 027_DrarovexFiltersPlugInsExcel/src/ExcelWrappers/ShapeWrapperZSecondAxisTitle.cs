/*
 * Converts the title of a chart's secondary z axis. Going forward, mZSecondAxisTitle is emitted
 * through ProcessAxisTitle inside zsecondaryaxis start and end tags. Going backward, the
 * collection's font and text are applied to that title.
 */
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperZSecondAxisTitle : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperZSecondAxisTitle()
        {
            mShapeType = ShapeType.zsecondaryaxis;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            var docElem = EDocElement.CreateShapeStartTag(ShapeType.zsecondaryaxis);
            docElem.SendOut(output);
            ProcessAxisTitle(output, mZSecondAxisTitle);

            docElem = EDocElement.CreateShapeEndTag(ShapeType.zsecondaryaxis);
            docElem.SendOut(output);
        }

        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            // This relies on the inherited title field being set already, since no SetShape call
            // precedes it, and errors pass through unwrapped.
            EFormattingWrapper.WriteFontText(mZSecondAxisTitle, docElementCollection);
        }
    }
}
