/*
 * Builds a SortedList of WorkSheetWrapper objects, one per usable sheet of a workbook, keyed so
 * that enumeration follows the sheet order chosen in the settings. The constructor first records
 * the source ranges of all pivot caches into mPivtableDatas, then visits sheets 1 to count. Each
 * sheet is classified as a worksheet, chart sheet or empty by trying to read its name through each
 * interface. A protected chart sheet aborts the build with an exception. Hidden sheets are skipped
 * when hidden content processing is off, and sheets without a name are always skipped.
 */
using System;
using System.Collections;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Filters.PlugIns.Excel.InternalSettings;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
using Marshal = System.Runtime.InteropServices.Marshal;

using Shared = Drarovex.Filters.PlugIns.Excel.Shared;
using Application = Drarovex.Interop.Excel.Application;
using _Workbook = Drarovex.Interop.Excel._Workbook;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
	/// <summary>
	/// ¹ÜÀíÐèÒªÁä¶ÔµÄ¹¤×÷±íµÄÀàºÍÆä¼¯ºÏÀà
	/// </summary>
	internal class WorkSheetWrapperCollection : SortedList
	{
        /// <summary>
        /// A list of PivTableRange entries filled by the main constructor before any sheet is
        /// added. It holds whatever was read before a failure, and stays null with the
        /// parameterless constructor.
        /// </summary>
        internal ArrayList mPivtableDatas = null;

		#region private variables

		private ParserWriterSettings mParserWriterSettings;
		
		#endregion
		
		#region constructor methods		
		
		/// <summary>
		/// ¹¤×÷±í°ü×°ÀàÐòÁÐµÄ¹¹Ô캯Êý
		/// </summary>
		/// <param name="workbook">Áä¶Ô¹¤×÷±íËùÔÚµÄ¹¤×÷Êé</param>
		/// <param name="parserWriterSettings">Õâ¸ö¹¤×÷±í²¿·Ö°üº¬ÁËÐèÒª´¦ÀíµÄÉèÖÃ£¬°üÀ¨²¿·ÖÇ°¶Ë¿Éµ÷ÕûµÄÉèÖÃ£¬ºÍÃ»ÓÐÉèÖÃ½çÃæµÄÏà¹ØÉèÖÃ</param>
		/// <returns>¹¤×÷±í°ü×°ÀàÐòÁÐµÄÒ»¸öÊµÀý</returns>
        internal WorkSheetWrapperCollection(_Workbook workbook, ParserWriterSettings parserWriterSettings, Application ap)
		{
            // Pivot data is read first, and any error while adding sheets is rethrown with the
            // original attached as inner exception.
            try
            {
                mPivtableDatas = this.GetPivTableRange(workbook, ap);
			    mParserWriterSettings = parserWriterSettings;
			
                int workSheetsCount = ExcelWrapper.GetWorkSheetsCount(workbook);
                // Sheets are visited from index 1 up to and including the count, and this index is
                // stored in each wrapper.
                for (int i = 1; i <= workSheetsCount; i++)
                {
                    AddOrdinaryWorkSheet(workbook,i,workSheetsCount);
                }
            }
			catch (Exception e)
			{
				throw new ServerApplicationConnectionException(e.Message,e);
			}
		}

        /// <summary>
        /// Produces an empty list with no settings and no pivot data.
        /// </summary>
        internal WorkSheetWrapperCollection()
        {
        }
		#endregion
        /// <summary>
        /// Pulls the sheet name out of an A1 reference. "'[Book1.xlsx]Data'!$A$1:$C$9" gives
        /// "Data'" between "]" and "!", and the trailing quote is then dropped to give "Data".
        /// Without "]", or without a "!" after it, the input is returned unchanged.
        /// </summary>
        private string GetSheetName(string s)
        {
            int begin = s.IndexOf("]");
            if (begin != -1)
            {
                int end = s.IndexOf("!", begin);
                if (end != -1)
                {
                    string str = s.Substring(begin + 1, end - begin - 1);
                    if (str[str.Length - 1] == '\'')
                        str = str.Substring(0, str.Length - 1);
                    return str;
                }
            }
            return s;
        }
        /// <summary>
        /// Pivot caches are read from 1 to Count. Each source reference is converted from R1C1 to
        /// A1 and resolved with Range. Its sheet, first column and row, and column and row counts
        /// are stored. Any exception stops the scan and returns the entries gathered so far.
        /// </summary>
        internal System.Collections.ArrayList GetPivTableRange(_Workbook wb, Application ap)
        {
            System.Collections.ArrayList returnList = new System.Collections.ArrayList();

            Drarovex.Interop.Excel.PivotCaches pivotCaches = null;
            Drarovex.Interop.Excel.PivotCache pivotCache = null;
            Drarovex.Interop.Excel.Range curCell = null;
            Drarovex.Interop.Excel.Range curColumns = null;
            Drarovex.Interop.Excel.Range curRows = null;
            try
            {
                pivotCaches = wb.PivotCaches();

                int pivotCacheCount = pivotCaches.Count;
                for (int index = 1; index < pivotCacheCount + 1; index++)
                {

                    pivotCache = pivotCaches.Item(index);

                    // A plain source is handled through its string form; an array source is
                    // handled element by element below.
                    object obj = pivotCache.SourceData;
                    string curSourceRange = obj.ToString();

                    System.Array objArray = null;
                    try
                    {
                        objArray = (System.Array)obj;
                    }
                    catch
                    {
                    }

                    if (objArray != null)
                    {
                        System.Collections.IEnumerator en = objArray.GetEnumerator();
                        int numCount = objArray.GetLength(objArray.Rank - 1);
                        int i = 0;
                        // Only elements at even enumeration positions (0, 2, 4, …) are treated as
                        // references; odd positions are skipped.
                        while (en.MoveNext())
                        {
                            if (i % 2 == 0)
                            {
                                curSourceRange = (string)en.Current;

                                // R1C1 is converted to A1 so the text can be passed to Range and
                                // split by GetSheetName.
                                curSourceRange = (string)ap.ConvertFormula(curSourceRange, Drarovex.Interop.Excel.XlReferenceStyle.xlR1C1, Drarovex.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                                curCell = ap.get_Range(curSourceRange, System.Reflection.Missing.Value);

                                PivTableRange pivTableRange = new PivTableRange();

                                pivTableRange.mSheet = GetSheetName(curSourceRange);
                                pivTableRange.mCol = curCell.Column;
                                curColumns = curCell.Columns;
                                pivTableRange.mColCount = curColumns.Count;
                                ExcelWrapper.Release(curColumns);

                                pivTableRange.mRow = curCell.Row;
                                curRows = curCell.Rows;
                                pivTableRange.mRowCount = curRows.Count;
                                ExcelWrapper.Release(curRows);

                                returnList.Add(pivTableRange);
                                ExcelWrapper.Release(curCell);
                            }
                            i++;
                        }
                    }
                    else
                    {
                        curSourceRange = (string)ap.ConvertFormula(curSourceRange, Drarovex.Interop.Excel.XlReferenceStyle.xlR1C1, Drarovex.Interop.Excel.XlReferenceStyle.xlA1, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                        curCell = ap.get_Range(curSourceRange, System.Reflection.Missing.Value);

                        PivTableRange pivTableRange = new PivTableRange();

                        pivTableRange.mSheet = GetSheetName(curSourceRange);
                        pivTableRange.mCol = curCell.Column;
                        curColumns = curCell.Columns;
                        pivTableRange.mColCount = curColumns.Count;
                        ExcelWrapper.Release(curColumns);

                        pivTableRange.mRow = curCell.Row;
                        curRows = curCell.Rows;
                        pivTableRange.mRowCount = curRows.Count;
                        ExcelWrapper.Release(curRows);

                        returnList.Add(pivTableRange);
                        ExcelWrapper.Release(curCell);
                    }

                    // Each cache is released after its ranges are recorded, before the next one is
                    // fetched.
                    ExcelWrapper.Release(pivotCache);
                }

                return returnList;
            }
            catch
            {
                ExcelWrapper.Release(curRows);
                ExcelWrapper.Release(curColumns);
                ExcelWrapper.Release(pivotCaches);
                ExcelWrapper.Release(pivotCache);

                return returnList;
            }
            finally
            {
                ExcelWrapper.Release(curRows);
                ExcelWrapper.Release(curColumns);
                ExcelWrapper.Release(pivotCaches);
                ExcelWrapper.Release(pivotCache);
            }
        }
        /// <summary>
        /// The sheet is added to the list only if it passes the classification, protection,
        /// visibility and name checks. On any error, both COM objects are released and the error is
        /// wrapped.
        /// </summary>
        private void AddOrdinaryWorkSheet(_Workbook workbook, int originalCollectionIndex, int originalWorkSheetsCount)
        {
            Drarovex.Interop.Excel.Sheets workSheeArray = null;
            object workSheet = null;
            Drarovex.Interop.Excel.PivotLayout pivotLayout = null;
            try
            {
                workSheeArray = workbook.Sheets;
                workSheet = workSheeArray.get_Item(originalCollectionIndex);

                WorkSheetType workSheetType = WorkSheetType.worksheet;

                string sheetName = "";

                // The type is decided by which interfaces yield a Name. If _Chart works, the sheet
                // is a chart sheet; if only _Worksheet works, it is a worksheet. If neither works,
                // it is empty and keeps an empty name, so it is skipped further down.
                try
                {
                    sheetName = ((Drarovex.Interop.Excel._Worksheet)workSheet).Name;
                    try
                    {
                        sheetName = ((Drarovex.Interop.Excel._Chart)workSheet).Name;
                        workSheetType = WorkSheetType.chartsheet;
                    }
                    catch
                    {
                    }
                }
                catch
                {
                    try
                    {
                        sheetName = ((Drarovex.Interop.Excel._Chart)workSheet).Name;
                        workSheetType = WorkSheetType.chartsheet;
                    }
                    catch
                    {
                        workSheetType = WorkSheetType.empty;
                    }
                }

                // A protected chart sheet throws, which the outer handler wraps, so the whole
                // constructor fails on it.
                if (workSheetType == WorkSheetType.chartsheet)
                {
                    if (((Drarovex.Interop.Excel._Chart)workSheet).ProtectionMode == true
                        || ((Drarovex.Interop.Excel._Chart)workSheet).ProtectContents == true
                        || ((Drarovex.Interop.Excel._Chart)workSheet).ProtectDrawingObjects == true)
                    {
                        throw new DocumentStructureException("You cannot use this command on a protected sheet. To unprotect the sheet, use the Unprotect Sheet command (Tools menu, Protection submenu). You may be prompted for a password. :" + ((Drarovex.Interop.Excel._Chart)workSheet).Name);
                    }
                }
                else if (workSheetType == WorkSheetType.worksheet)
                {
                    try
                    {
                        if (((Drarovex.Interop.Excel._Worksheet)workSheet).ProtectionMode == true
                            || ((Drarovex.Interop.Excel._Worksheet)workSheet).ProtectScenarios == true
                            || ((Drarovex.Interop.Excel._Worksheet)workSheet).ProtectContents == true
                            || ((Drarovex.Interop.Excel._Worksheet)workSheet).ProtectDrawingObjects == true)
                        {
                            throw new DocumentStructureException("You cannot use this command on a protected sheet. To unprotect the sheet, use the Unprotect Sheet command (Tools menu, Protection submenu). You may be prompted for a password. :" + ((Drarovex.Interop.Excel._Worksheet)workSheet).Name);
                        }
                    }
                    catch
                    {
                    }
                }

                // Both hidden and very hidden sheets fail the xlSheetVisible test and are left out
                // only when HiddenContentProcessing is Off.
                if (mParserWriterSettings.HiddenContentProcessing == HiddenContentProcessing.Off)
                {
                    if (workSheetType == WorkSheetType.chartsheet &&
                        ((Drarovex.Interop.Excel._Chart)workSheet).Visible != Drarovex.Interop.Excel.XlSheetVisibility.xlSheetVisible)
                    {
                        return;
                    }
                    else if (workSheetType == WorkSheetType.worksheet &&
                        ((Drarovex.Interop.Excel._Worksheet)workSheet).Visible != Drarovex.Interop.Excel.XlSheetVisibility.xlSheetVisible)
                    {
                        return;
                    }
                }

                // Reached with an empty name for sheets classified as empty, and for any sheet
                // whose name reads as empty.
                if (sheetName == "")
                {
                    return;
                }

                WorkSheetWrapper workSheetWrapper = new WorkSheetWrapper(mParserWriterSettings, workbook, workSheetType, originalCollectionIndex, sheetName);
                                       
                // The key object receives the wrapper and the total sheet count, and its ordering
                // decides where the sheet sits in the list. A setting value other than these three
                // adds nothing. SortedList.Add throws on a duplicate key.
                switch (mParserWriterSettings.SheetsInWorkbookOrder)
                {
                    case SheetsInWorkbookOrder.ByIndex:
                        Add(new Values.WorkSheetWrapperKeyByIndex(workSheetWrapper, originalWorkSheetsCount), workSheetWrapper);
                        break;
                    case SheetsInWorkbookOrder.ChartsheetAfterWorksheet:
                        Add(new Values.WorkSheetWrapperKeyChartAfterWorkSheet(workSheetWrapper, originalWorkSheetsCount), workSheetWrapper);
                        break;
                    case SheetsInWorkbookOrder.WorksheetAfterChartsheet:
                        Add(new Values.WorkSheetWrapperKeyWorkSheetAfterChart(workSheetWrapper, originalWorkSheetsCount), workSheetWrapper);
                        break;
                }

            }
            catch (Exception e)
            {
                if (workSheeArray != null)
                    ExcelWrapper.Release(workSheeArray);

                if (workSheet != null)
                    ExcelWrapper.Release(workSheet);

                if (pivotLayout != null)
                    ExcelWrapper.Release(pivotLayout);

                throw new ServerApplicationConnectionException(e.Message , e);
            }
            finally
            {
                // Runs after the early returns too, so the Sheets object and the sheet are
                // released on every path.
                if (workSheeArray != null)
                    ExcelWrapper.Release(workSheeArray);

                if (workSheet != null)
                    ExcelWrapper.Release(workSheet);

                if (pivotLayout != null)
                    ExcelWrapper.Release(pivotLayout);
            }
        }
	}
}
