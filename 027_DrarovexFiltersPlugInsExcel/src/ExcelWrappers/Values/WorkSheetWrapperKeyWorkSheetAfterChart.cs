/*
 * Orders sheet keys so that worksheets come after charts. Two sheets of the same type keep their
 * original index order. In a mixed pair, the worksheet's index is raised by the original worksheet
 * count before the comparison.
 */
using System;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers.Values
{
    class WorkSheetWrapperKeyWorkSheetAfterChart : WorkSheetWrapperKey
    {
        /// <summary>
        /// Сортировка листов Excel по Index Excel: рабочие листы после графиков
        /// </summary>
        internal WorkSheetWrapperKeyWorkSheetAfterChart(WorkSheetWrapper worksheetWrapper, int originalWorkSheetsCount) : base(worksheetWrapper, originalWorkSheetsCount) { }
        protected override int CompareTo(WorkSheetWrapperKey worksheetWrapperKey)
        {
            return this.GetComparable(worksheetWrapperKey);
        }
        protected int GetComparable(WorkSheetWrapperKey worksheetWrapperKey)
        {
            switch (worksheetWrapperKey.WorkSheet.WorkSheetType)
            {
                case WorkSheetType.worksheet:
                    if (this.WorkSheet.WorkSheetType == WorkSheetType.worksheet)
                    {
                        return this.WorkSheet.OriginalCollectionIndex.CompareTo(worksheetWrapperKey.WorkSheet.OriginalCollectionIndex);
                    }
                    else
                    {
                        // This chart against a worksheet: with count 3, chart index 2 and
                        // worksheet index 1, 2 is compared with 4, so the chart sorts first.
                        return this.WorkSheet.OriginalCollectionIndex.CompareTo(worksheetWrapperKey.WorkSheet.OriginalCollectionIndex + this.mOriginalWorkSheetsCount);
                    }
                case WorkSheetType.chartsheet:
                    if (this.WorkSheet.WorkSheetType == WorkSheetType.worksheet)
                    {
                        // Mirror case: worksheet index 1 plus count 3 gives 4 against chart index
                        // 2, so the worksheet sorts after.
                        return (this.WorkSheet.OriginalCollectionIndex + this.mOriginalWorkSheetsCount).CompareTo(worksheetWrapperKey.WorkSheet.OriginalCollectionIndex);
                    }
                    else
                    {
                        return this.WorkSheet.OriginalCollectionIndex.CompareTo(worksheetWrapperKey.WorkSheet.OriginalCollectionIndex);
                    }
                default:
                    return -6;
            }
        }
    }
}
