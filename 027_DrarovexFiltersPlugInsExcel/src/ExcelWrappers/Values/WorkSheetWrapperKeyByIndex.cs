/*
 * Orders sheet keys only by each sheet's original collection index, whatever its sheet type.
 */
using System;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers.Values
{
    /// <summary>
    /// Сортировка для листов Excel по Index Excel
    /// </summary>
    class WorkSheetWrapperKeyByIndex : WorkSheetWrapperKey
    {
        internal WorkSheetWrapperKeyByIndex(WorkSheetWrapper worksheetWrapper, int originalWorkSheetsCount) : base(worksheetWrapper, originalWorkSheetsCount) { }
        protected override int CompareTo(WorkSheetWrapperKey worksheetWrapperKey)
        {
            // Sheet type and the sheet count passed to the constructor play no part here.
            return this.WorkSheet.OriginalCollectionIndex.CompareTo(worksheetWrapperKey.WorkSheet.OriginalCollectionIndex);
        }
    }
}
