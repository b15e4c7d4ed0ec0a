/*
 * Converts a chart's z-axis title. Going forward, mZAxisTitle goes through ProcessAxisTitle
 * between zaxis start and end tags. Going backward, the collection's font and text are written
 * straight into that title object.
 */
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperZAxisTitle : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperZAxisTitle()
        {
            mShapeType = ShapeType.zaxis;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            var docElem = EDocElement.CreateShapeStartTag(ShapeType.zaxis);
            docElem.SendOut(output);
            ProcessAxisTitle(output, mZAxisTitle);

            docElem = EDocElement.CreateShapeEndTag(ShapeType.zaxis);
            docElem.SendOut(output);
        }

        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            // Unlike the shape wrappers, this neither calls SetShape nor wraps exceptions, so
            // WriteFontText errors reach the caller.
            EFormattingWrapper.WriteFontText(mZAxisTitle, docElementCollection);
        }
    }
}
