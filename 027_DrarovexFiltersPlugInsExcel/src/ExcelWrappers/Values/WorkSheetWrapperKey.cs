using System;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers.Values
{
    /// <summary>
    /// Sort key of a sheet in the WorkSheetWrapperCollection; each subclass sets one order of the
    /// sheets. originalWorkSheetsCount is the number of sheets in the workbook, which the keys
    /// use to put one kind of sheet after the other.
    /// </summary>
    internal abstract class WorkSheetWrapperKey : IComparable
    {
        protected int mOriginalWorkSheetsCount;
        private WorkSheetWrapper mWorkSheet;

        internal WorkSheetWrapperKey(WorkSheetWrapper worksheetWrapper, int originalWorkSheetsCount)
        {
            mWorkSheet = worksheetWrapper;
            mOriginalWorkSheetsCount = originalWorkSheetsCount;
        }

        internal WorkSheetWrapper WorkSheet
        {
            get { return mWorkSheet; }
        }

        protected abstract int CompareTo(WorkSheetWrapperKey worksheetWrapperKey);

        int IComparable.CompareTo(object obj)
        {
            return CompareTo((WorkSheetWrapperKey)obj);
        }
    }
}
