/*
 * Orders sheet keys so that charts come after worksheets. Two sheets of the same type keep their
 * original index order. In a mixed pair, one side is shifted by the original worksheet count
 * before the two indices are compared. The effect is that the chart is weighed as if its index lay
 * beyond the worksheets.
 */
using System;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers.Values
{
    class WorkSheetWrapperKeyChartAfterWorkSheet : WorkSheetWrapperKey
    {
        /// <summary>
        /// Сортировка листов Excel по Index Excel: графики после рабочих листов
        /// </summary>
        internal WorkSheetWrapperKeyChartAfterWorkSheet(WorkSheetWrapper worksheetWrapper, int originalWorkSheetsCount) : base(worksheetWrapper, originalWorkSheetsCount) { }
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
                        // Subtracting the count from the worksheet's index is the same as adding
                        // it to this chart's index. With count 3, chart index 1 and worksheet
                        // index 2, 1 is compared with -1, so the chart sorts after.
                        return this.WorkSheet.OriginalCollectionIndex.CompareTo(worksheetWrapperKey.WorkSheet.OriginalCollectionIndex - this.mOriginalWorkSheetsCount);
                    }
                case WorkSheetType.chartsheet:
                    if (this.WorkSheet.WorkSheetType == WorkSheetType.worksheet)
                    {
                        // With count 3, worksheet index 2 and chart index 1, 2 is compared with 4,
                        // so the worksheet sorts first.
                        return this.WorkSheet.OriginalCollectionIndex.CompareTo(worksheetWrapperKey.WorkSheet.OriginalCollectionIndex + this.mOriginalWorkSheetsCount);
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
