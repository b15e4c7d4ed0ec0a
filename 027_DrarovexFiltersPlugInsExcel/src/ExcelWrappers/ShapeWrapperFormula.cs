using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    /// <summary>
    /// Class <c>ShapeWrapperFormula</c> serves as a wrapper for formula
    /// shape. It is a subclass of <see
    /// cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper"> class.
    /// </summary>
    internal class ShapeWrapperFormula : ShapeWrapper
    {
        /// <summary>
        /// Constructor <c>ShapeWrapperFormula</c> evaluates an instance of
        /// formula shape wrapper.
        /// </summary>
        internal ShapeWrapperFormula()
        {
            // The shape type is recorded, but both conversions below do nothing for this type.
            mShapeType = ShapeType.formula;
        }

        /// <summary>
        /// This method emits no tags, so no tagged element exists for formula shapes.
        /// </summary>
        internal override void DoForwardConversion(IEvents output)
        {
        }

        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
        }
    }
}
