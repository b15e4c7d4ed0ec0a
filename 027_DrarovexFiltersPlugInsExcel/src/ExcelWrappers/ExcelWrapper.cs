/*
 * Wraps Excel automation over COM for a filter plug-in. Static helpers fetch sheets, shapes, cells
 * and windows, release each intermediate COM object, and turn most failures into
 * ServerApplicationConnectionException. An instance drives one file. It is built with a path and
 * settings. StartExcelAndOpenWorkbook or its preview variant then takes a SharedResource, starts
 * or attaches to Excel, reads the version and macro flag, validates them, opens the workbook
 * according to the macro-processing setting and rejects protected workbooks.
 * CloseAndReleaseWorkbookAndExcel or ReleaseExcel is expected afterwards to close, quit and free
 * the shared resource.
 */
namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
  using System;
  
  using System.Threading;
  using System.IO;
  using System.Globalization;
  using System.Reflection;
  using Drarovex.Filters.PlugIns.Excel.Shared;
  using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
  using Drarovex.Filters.PlugIns.OfficeCore.Shared;
  using Drarovex.Filters.PlugIns.Excel.InternalSettings;
  using Drarovex.Filters.PlugIns.Excel.FileWriterOutputs;

  using Microsoft.Office.Core;
  using Drarovex.Interop.Excel;
  using IMoniker = System.Runtime.InteropServices.UCOMIMoniker;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Holds the Excel application and workbook for one file between a start call and a close call.
  /// The instance fields carry state between these calls and are set by the start methods.
  /// </summary>
  internal class ExcelWrapper
  {
    #region Private Constants
    private const long STGM_SIMPLE = 0x08000000L;
    private const long STGM_READ = 0x00000000L;
    private const long STGM_SHARE_DENY_NONE = 0x00000040L;
    #endregion

    #region Private Members
    /// <summary>
    /// Path Excel opens and saves. In preview mode it is the copy prepared from the original file,
    /// while the macro check there reads the original.
    /// </summary>
    private string mFilePath;
    /// <summary>
    /// Set from the file's document properties at start, and false when they cannot be read.
    /// </summary>
    private bool mIsFileWithMacros;
    /// <summary>
    /// Created with the Excel ProgID. It is held from a start method until close or ReleaseExcel.
    /// </summary>
    private SharedResource mSharedResource;
    private ParserWriterSettings mParserWriterSettings;
    private Application mApplication;
    private _Workbook mWorkbook;
    /// <summary>
    /// Only the non-preview start path sets this, through SetExcelVersionType.
    /// </summary>
    private ExcelVersionType mExcelVersionType;
    /// <summary>
    /// Automation security captured just before macros are forced off. Close restores it only on
    /// version 10 or later and when it differs from the enum default.
    /// </summary>
    private MsoAutomationSecurity mOldAutomationSecurity;
    /// <summary>
    /// Major version parsed from Application.Version, for example 11 from "11.0".
    /// </summary>
    private int mVersion;
    /// <summary>
    /// Lets ReleaseResource release the shared resource once per WaitForResource, even though close
    /// and ReleaseExcel both call it.
    /// </summary>
    private bool mResourceReleased;
    #endregion

    #region Static Methods
    [DllImport("Shell32", EntryPoint = "ShellExecute")]
    extern static int ShellExecute( int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd );

    /// <summary>
    /// The Sheets collection holds chart sheets as well as worksheets. The caller owns the returned
    /// collection and must release it.
    /// </summary>
    internal static Sheets GetWorkSheets(_Workbook workbook)
    {
      return workbook.Sheets;
    }

    /// <summary>
    /// Returns 0 instead of throwing when the collection cannot be read. RemoveWorksheets and
    /// HidenWorksheets then loop zero times.
    /// </summary>
    internal static int GetWorkSheetsCount(_Workbook workbook)
    {
      Sheets sheets = null;
      int count = 0;

      try
      {
        sheets = GetWorkSheets(workbook);
        count = sheets.Count;
        Release(sheets);
        return count;
      }
      catch
      {
        Release(sheets);
        return count;
      }
    }

    /// <summary>
    /// The index is 1-based, as in Excel collections. The result may be a worksheet or a chart, so
    /// callers cast with a fallback and must release it.
    /// </summary>
    internal static object GetWorkSheet(_Workbook workbook, int index)
    {
      Sheets sheets = null;
      object block = null;

      try
      {
        sheets = GetWorkSheets(workbook);

        block = sheets[index];
        Release(sheets);
        return block;
      }
      catch (Exception excep)
      {
        Release(block);
        Release(sheets);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }

    internal static Shapes GetShapes(Worksheet sks)
    {
      return ((_Worksheet) sks).Shapes;
    }

    /// <summary>
    /// Tries the object as a worksheet first. If that cast or property call fails, it tries it as a
    /// chart. Only when both fail is the sheet passed in released and the error wrapped, so the
    /// caller must not use the sheet after an exception.
    /// </summary>
    internal static Shapes GetShapes(object sks)
    {
      Shapes shapes = null;
      try
      {
        shapes = ((_Worksheet)((Worksheet)sks)).Shapes;
        return shapes;
      }
      catch
      {
        try
        {
          shapes = ((_Chart)sks).Shapes;
          return shapes;
        }
        catch (Exception excep)
        {
          Release(sks);
          Release(shapes);
          throw new ServerApplicationConnectionException(excep.Message, excep);
        }
      }
    }

    /// <summary>
    /// Returns only the cells holding text constants, found through SpecialCells. When the sheet
    /// has none, SpecialCells throws, the inner catch swallows it and the method returns null, so
    /// callers must handle null.
    /// </summary>
    internal static Range GetCells(Worksheet sks)
    {
      Drarovex.Interop.Excel.Range cells = null;
      Drarovex.Interop.Excel.Range usedRange = null;
      try
      {
        cells = ((_Worksheet) sks).Cells;
        try
        {
          usedRange = cells.SpecialCells(XlCellType.xlCellTypeConstants, XlSpecialCellsValue.xlTextValues);
        }
        catch
        {
        }
        // Only the full Cells range is released here; the text range stays alive for the caller.
        // On failure the worksheet passed in is released as well.
        Release(cells);
        return usedRange;
      }
      catch (Exception excep)
      {
        if (cells != null)
        {
          Release(cells);
        }
        if (usedRange != null)
        {
          Release(usedRange);
        }
        Release(sks);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }

    /// <summary>
    /// Indexes relative to the given range, so row 1, col 1 is the range's top-left cell, not A1.
    /// </summary>
    internal static Drarovex.Interop.Excel.Range GetCellFromRange(Drarovex.Interop.Excel.Range range, int row, int col)
    {
      try
      {
        return (Drarovex.Interop.Excel.Range)range.get_Item(row, col);
      }
      catch (Exception excep)
      {
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }
    /// <summary>
    /// Unlike GetCellFromRange, this resolves row and col against the whole worksheet that owns the
    /// range, so 1, 1 is A1. On failure it releases the range passed in.
    /// </summary>
    internal static Drarovex.Interop.Excel.Range GetCell(Drarovex.Interop.Excel.Range ranges, int row, int col)
    {
      Drarovex.Interop.Excel.Worksheet sheet = null;
      Drarovex.Interop.Excel.Range sheetsCells = null;
      Drarovex.Interop.Excel.Range cell = null;

      try
      {
        sheet = ranges.Worksheet;
        sheetsCells = sheet.Cells;
        cell = (Drarovex.Interop.Excel.Range)sheetsCells.get_Item(row, col);
        Release(sheet);
        Release(sheetsCells);
        return cell;
      }
      catch (Exception excep)
      {
        Release(sheet);
        Release(sheetsCells);
        Release(cell);
        Release(ranges);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }

    internal static Shape GetShape(Shapes shapes, int index)
    {
      return shapes.Item(index);
    }

    /// <summary>
    /// True when the shape's text frame holds at least one character. Any failure while reading the
    /// frame or its characters gives false instead of an exception.
    /// </summary>
    internal static bool GetShapeHasText(Shape shape)
    {
      TextFrame textframe = null;
      object missing = Type.Missing;
      Drarovex.Interop.Excel.Characters characters = null;
      bool hasText = false;

      try
      {
        textframe = shape.TextFrame;
        characters = textframe.Characters(missing, missing);
        int count = characters.Count;

        if (count != 0)
        {
          hasText = true;
        }
      }
      catch
      {
        Release(characters);
        characters = null;
        Release(textframe);
        textframe = null;
        Release(missing);
        return false;
      }
      finally
      {
        Release(characters);
        characters = null;
        Release(textframe);
        textframe = null;
        Release(missing);
      }
      return hasText;
    }

    /// <summary>
    /// Counts the characters in the range. A count of zero, or any failure while reading them,
    /// gives false.
    /// </summary>
    internal static bool GetCellHasText(Drarovex.Interop.Excel.Range range)
    {
      Drarovex.Interop.Excel.Characters characters = null;
      try
      {
        bool hasText = true;
        characters = range.get_Characters(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        int count = characters.Count;
        
        if (0 == count)
        {
          hasText = false;
        }
        Release(characters);
        return hasText ;
      }
      catch
      {
        Release(characters);
        return false;
      }
      finally 
      {
        Release(characters);
      }
    }

    /// <summary>
    /// Same lookup as the range-based GetCell, but starts from a worksheet. On failure it also
    /// releases the worksheet passed in, so the caller must not use it afterwards.
    /// </summary>
    internal static Range GetCell(Worksheet sks, int row, int column)
    {
      Range cells = null;
      Range cell = null;

      try
      {
        cells = ((_Worksheet) sks).Cells;
        cell = cells.get_Item(row, column) as Range;

        Release(cells);
        return cell;
      }
      catch (Exception excep)
      {
        Release(cells);
        Release(cell);
        Release(sks);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }

    /// <summary>
    /// Central release helper. It decrements the COM wrapper's reference count and returns quietly
    /// on null or on any exception. It can therefore be called on variables that were never
    /// assigned or on objects that are not COM wrappers.
    /// </summary>
    internal static void Release(object o)
    {
      try
      {
        if (o == null)
        {
          return;
        }
        Marshal.ReleaseComObject(o);
        o = null;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Switches the calling thread's culture to en-US when it is anything else. GetNewExcel and
    /// GetActiveExcel call this first, and the change stays on the thread afterwards.
    /// </summary>
    internal static void SetRegional()
    {
      bool needSetRegional = false;
      needSetRegional = IsNeedSetRegional();

      if (needSetRegional)
      {
        Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
      }
    }

    /// <summary>
    /// Returns false only when the current culture's LCID is 1033, so no change is made in that
    /// case.
    /// </summary>
    private static bool IsNeedSetRegional()
    {
       CultureInfo curentCultureInfo = Thread.CurrentThread.CurrentCulture;  
      if (1033 == curentCultureInfo.LCID)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Walks the workbooks from the last index down to 1, so that closing one does not shift the
    /// indices still to visit. Each workbook whose full name contains the temporary marker is
    /// closed without a save prompt.
    /// </summary>
    internal static void CloseAllTemporaryDocuments(Application application, string temporaryPathStart)
    {
      temporaryPathStart = temporaryPathStart.ToLower();
      Workbooks workbooks = null;
      _Workbook workbook = null;

      try
      {
        workbooks = application.Workbooks;
        int count = workbooks.Count;
        for (int i = count; i > 0; i--)
        {
          workbook = workbooks[i] as _Workbook;

          if (IsFileTemporary(workbook.FullName, temporaryPathStart))
          {
            // Setting Saved to true keeps Excel from asking about unsaved changes when the
            // workbook closes.
            workbook.Saved = true;
            workbook.Close(MsoTriState.msoFalse, Type.Missing, MsoTriState.msoFalse);
          }
          Release(workbook);
        }
      }
      catch (Exception excep)
      {
        if (workbooks != null)
        {
          Release(workbooks);
        }
        // On failure the application passed in is released too, so the caller's reference can no
        // longer be used.
        Release(application);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
      Release(workbooks);
    }

    /// <summary>
    /// Substring match, not prefix match: a path counts as temporary when the marker appears
    /// anywhere in it. Both strings are lower-cased first, so the match ignores case.
    /// </summary>
    private static bool IsFileTemporary(string filePath, string temporaryPathStart)
    {
      filePath = filePath.ToLower();
      temporaryPathStart = temporaryPathStart.ToLower();

      return (filePath.IndexOf(temporaryPathStart) > -1);
    }

    /// <summary>
    /// Uses the workbook's last window when it has any, otherwise opens a new one. The returned
    /// window belongs to the caller, who must release it.
    /// </summary>
    private static Window GetDocumentWindow(_Workbook workbook)
    {
      Windows	workbookWindows = null;
      Window window = null;
      try
      {
        workbookWindows = workbook.Windows;
        if (workbookWindows.Count > 0)
        {
          window = workbookWindows[workbookWindows.Count] as Window;
        }
        else
        {
          window = workbook.NewWindow();
        }
      }
      catch (Exception excep)
      {
        if (workbookWindows != null)
        {
          Release(workbookWindows);
        }
        if (window != null)
        {
          Release(window);
        }

        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
      Release(workbookWindows);
      return window;
    }

    /// <summary>
    /// Places the workbook window in the upper half of the Excel area.
    /// ResizeWorkbookForTargetLanguage uses the lower half.
    /// </summary>
    internal static void ResizeWorkbookForSourceLanguage(_Workbook workbook, WorkSheetType sheetType)
    {
      WindowHalf windowHalf = WindowHalf.upper;

      switch (sheetType)
      {
        case WorkSheetType.worksheet:
          break;
        case WorkSheetType.chartsheet:
          break;
      }

      ShowWorkbookInHalfOfWindow(workbook, windowHalf);
    }

    /// <summary>
    /// Measures the usable area by maximizing the window and taking its bottom and right edges
    /// (height plus top, width plus left). It then restores the window to normal size and positions
    /// it in the requested half.
    /// </summary>
    private static void ShowWorkbookInHalfOfWindow(_Workbook workbook, WindowHalf windowHalf)
    {
      Window window = null;
      try
      {
        window = GetDocumentWindow(workbook);

        window.WindowState = XlWindowState.xlMaximized;
        double height = window.Height + window.Top;
        double width = window.Width + window.Left;

        window.WindowState = XlWindowState.xlNormal;
        switch (windowHalf)
        {
          case WindowHalf.upper:
            window.Top = 0;
            window.Left = 0;
            // The upper and lower halves each lose a 25th of the height. For example, with height
            // 1000 the upper window spans 0 to 460 and the lower one starts at 460 with height
            // 460, leaving 80 unused at the bottom.
            window.Height = (height / 2) - (height / 25);
            window.Width = width;
            break;
          case WindowHalf.lower:
            window.Top = (height / 2) - (height / 25);
            window.Left = 0;
            window.Height = height / 2 - (height / 25);
            window.Width = width;
            break;
          case WindowHalf.left:
            window.Top = 0;
            window.Left = 0;
            window.Height = height;
            // Left and right halves each take exactly half the width and the full height.
            window.Width = width / 2;
            break;
          case WindowHalf.right:
            window.Top = 0;
            window.Left = width / 2;
            window.Height = height;
            window.Width = width / 2;
            break;
        }
      }
      catch (Exception excep)
      {
        if (window != null)
        {
          Release(window);
        }
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
      Release(window);
    }

    /// <summary>
    /// In dual mode the window keeps its current size and position. Otherwise it is maximized
    /// before it is activated.
    /// </summary>
    internal static void ActivateWorkbook(_Workbook workbook, bool isDual)
    {
      Window window = null;
      try
      {
        window = GetDocumentWindow(workbook);
        if (!isDual)
        {
          window.WindowState = XlWindowState.xlMaximized;
        }
        window.Activate();
      }
      catch (Exception excep)
      {
        if (window != null)
        {
          Release(window);
        }
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
      Release(window);
    }

    /// <summary>
    /// Deletes every sheet except the one at sheetToLeave. It first deletes those above it,
    /// counting down from the last, then those below it, counting down from sheetToLeave - 1. Going
    /// downward keeps the remaining indices valid: with 5 sheets and sheetToLeave 3, it deletes 5,
    /// 4, 2 and 1, leaving the original third sheet at index 1.
    /// </summary>
    internal static void RemoveWorksheets(_Workbook workbook, int sheetToLeave)
    {
      int sheetCount = GetWorkSheetsCount(workbook);

      for (int i = sheetCount; i > sheetToLeave; i--)
      {
        RemoveWorksheet(workbook, i);
      }
      for (int i = sheetToLeave - 1; i > 0; i--)
      {
        RemoveWorksheet(workbook, i);
      }
    }

    /// <summary>
    /// Hides every sheet other than sheetToLeave, in the same order as RemoveWorksheets. Hiding
    /// leaves indices unchanged.
    /// </summary>
    internal static void HidenWorksheets(_Workbook workbook, int sheetToLeave)
    {
      int sheetCount = GetWorkSheetsCount(workbook);

      for (int i = sheetCount; i > sheetToLeave; i--)
      {
        HidenWorksheet(workbook, i);
      }

      for (int i = sheetToLeave - 1 ; i > 0; i--)
      {
        HidenWorksheet(workbook, i);
      }
    }

    /// <summary>
    /// The sheet may be a chart or a worksheet. The chart cast is tried first, and the worksheet
    /// path is used when it throws.
    /// </summary>
    internal static void ActiveWorksheet(_Workbook workbook, int sheetToLeave)
    {
      object sheet = null;
      try
      {
        sheet = GetWorkSheet(workbook, sheetToLeave);
        try
        {
          ((_Chart)sheet).Activate();
        }
        catch
        {
          ((_Worksheet)((Worksheet)sheet)).Activate();
        }
        Release(sheet);
      }
      catch (Exception excep)
      {
        Release(sheet);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }
    /// <summary>
    /// Walks indices 1 to count. It minimizes the window of each workbook whose path lacks the
    /// temporary marker and activates only the first temporary workbook it meets. Any error ends
    /// the walk without throwing.
    /// </summary>
    internal static void MinimizeAllUserFiles(Application app, string temporaryPathStart)
    {
      Drarovex.Interop.Excel.Workbooks workbooks = null;
      Drarovex.Interop.Excel._Workbook workbook = null;
      Drarovex.Interop.Excel.Windows windows = null;
      Drarovex.Interop.Excel.Window window = null;
      try
      {
        workbooks = app.Workbooks;
        int count = workbooks.Count;
        bool bActivateAnyWindow = false;
        for (int i = 1; i < (count + 1); i++)
        {
          workbook = workbooks[i] as _Workbook;
          if (!IsFileTemporary(workbook.FullName, temporaryPathStart))
          {

            window = GetDocumentWindow(workbook);
            window.WindowState = XlWindowState.xlMinimized;

            Release(window);		
            Release(workbook);

          }
          else
          {
              if (!bActivateAnyWindow)
              {
                  workbook.Activate();
                  bActivateAnyWindow = true;
              }
          }

        }

      }
      catch
      {
        Release(workbooks);
        Release(windows);
      }
      finally
      {
        Release(workbooks);
        Release(windows);
        Release(window);
      }
    }

    /// <summary>
    /// Tiles all Excel windows horizontally. Failures are swallowed.
    /// </summary>
    internal static void HorizontalWindows(Application app)
    {
      Drarovex.Interop.Excel.Windows windows = null;
      try
      {
        windows = app.Windows;
        windows.Arrange(XlArrangeStyle.xlArrangeStyleHorizontal, null, null, null);
      }
      catch
      {
        Release(windows);
      }
      finally
      {
        Release(windows);
      }
    }
    /// <summary>
    /// Counterpart of ResizeWorkbookForSourceLanguage that places the workbook in the lower half.
    /// </summary>
    internal static void ResizeWorkbookForTargetLanguage(_Workbook workbook, WorkSheetType sheetType)
    {
      WindowHalf windowHalf = WindowHalf.lower;

      switch (sheetType)
      {
        case WorkSheetType.worksheet:
          break;
        case WorkSheetType.chartsheet:
          break;
      }

      ShowWorkbookInHalfOfWindow(workbook, windowHalf);
    }

    /// <summary>
    /// Deletes the sheet at the given 1-based index, trying it as a chart first and as a worksheet
    /// when that fails. Sheets after it move down by one index.
    /// </summary>
    internal static void RemoveWorksheet(_Workbook workbook, int originalCollectionIndex)
    {
      object sheet = null;
      try
      {
        sheet = GetWorkSheet(workbook, originalCollectionIndex);
        try
        {
          ((_Chart)sheet).Delete();
        }
        catch
        {
          ((_Worksheet)((Worksheet)sheet)).Delete();
        }
        Release(sheet);
      }
      catch (Exception excep)
      {
        Release(sheet);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }

    /// <summary>
    /// Hides the sheet at the index, trying chart first and then worksheet. Indices do not change.
    /// </summary>
    internal static void HidenWorksheet(_Workbook workbook, int originalCollectionIndex)
    {
      object sheet = null;

      try
      {
        sheet = GetWorkSheet(workbook, originalCollectionIndex);
        try
        {
          ((_Chart)sheet).Visible = XlSheetVisibility.xlSheetHidden;
        }
        catch
        {
          ((_Worksheet)((Worksheet)sheet)).Visible = XlSheetVisibility.xlSheetHidden;
        }
        Release(sheet);

      }
      catch (Exception excep)
      {
        Release(sheet);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }

    }

    /// <summary>
    /// Makes the sheet at the index visible again, trying chart first and then worksheet.
    /// </summary>
    internal static void ShowWorksheet(_Workbook workbook, int originalCollectionIndex)
    {
      object sheet = null;

      try
      {
        sheet = GetWorkSheet(workbook, originalCollectionIndex);
        try
        {
          ((_Chart)sheet).Visible = XlSheetVisibility.xlSheetVisible;
        }
        catch
        {
          ((_Worksheet)((Worksheet)sheet)).Visible = XlSheetVisibility.xlSheetVisible;
        }
        Release(sheet);
      }
      catch (Exception excep)
      {
        Release(sheet);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }

    /// <summary>
    /// Prefers an Excel instance already registered as running. It starts a new one only when none
    /// is found or the lookup throws.
    /// </summary>
    internal static Application GetExcel()
    {
      Application application = null;
      try
      {
        application = GetActiveExcel();
        if (null == application)
        {
          application = GetNewExcel();
        }
        return application;
      }
      catch
      {
        Release(application);
        if (null == application)
        {
          application = GetNewExcel();
        }
        return application;
      }

    }

    /// <summary>
    /// Each call creates a new Excel instance through the COM class. The caller owns it and must
    /// quit and release it.
    /// </summary>
    internal static Application GetNewExcel()
    {
      SetRegional();

      return new ApplicationClass();
    }

	/// <summary>
	/// Looks Excel up by its ProgID. It returns null when the lookup throws a COMException or when
	/// the object found is not an Application.
	/// </summary>
	internal static Application GetActiveExcel()
    {
      Application application = null;
      try
      {
        SetRegional();
        object ActiveObject = RunningObjectTable.GetActiveObject("Excel.Application");
        application = ActiveObject as Application;
        return application;
      }
      catch (COMException)
      {
        application = null;
      }
      return application;
    }

    /// <summary>
    /// Repeats a cycle: takes a running Excel, closes its workbooks without saving, quits and
    /// releases it, waits 10 ms and looks again. The pre-increment caps this at 99 passes, so an
    /// instance that keeps reappearing cannot hold the caller forever.
    /// </summary>
    internal static void CloseAllOpenExcels()
    {
      int count = 0;

      Application application = GetActiveExcel();
      while (null != application && ++count < 100)
      {
        CloseAllWorkbooks(application);
        CloseExcel(application);
        Release(application);
        Thread.Sleep(10);
        application = GetActiveExcel();
      }
    }

    /// <summary>
    /// Closes the last workbook each time until the collection is empty, discarding changes by
    /// marking them saved. An error ends the loop silently and may leave workbooks open.
    /// </summary>
    internal static void CloseAllWorkbooks(Application application)
    {
      _Workbook workbook = null;
      Workbooks openWorkbooks = null;

      try
      {
        openWorkbooks = application.Workbooks;
        while (openWorkbooks.Count > 0)
        {
          workbook = openWorkbooks[openWorkbooks.Count] as _Workbook;
          workbook.Saved = true;
          workbook.Close(false, "", false);
          Release(workbook);
        }
      }
      catch
      {
      }
      finally
      {
        if (workbook != null)
        {
          Release(workbook);
        }
        if (openWorkbooks != null)
        {
          Release(openWorkbooks);
        }
      }
    }

    internal static void CloseExcel(Application application)
    {
      try
      {
        application.Quit();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Finds a workbook already open for filePath through the running object table and binds its
    /// moniker to the workbook interface given by the GUID. Returns null when no moniker is
    /// registered for the file or there is no bind context.
    /// </summary>
    private _Workbook GetWorkbook(string filePath)
    {
      Guid workbookGuid = new Guid("{00020861-0000-0000-C000-000000000046}");
      object workbookObject = null;
      _Workbook workbook = null;

      RunningObjectTable runningObjectTable = new RunningObjectTable();
      IMoniker moniker = runningObjectTable.GetMonikerFromROTForFile(filePath);

      if (moniker == null || runningObjectTable.BindCtx == null)
      {
        return workbook;
      }

      try
      {
          moniker.BindToObject(runningObjectTable.BindCtx, null, ref workbookGuid, out workbookObject);
        workbook = workbookObject as _Workbook;
      }
      catch (Exception excep)
      {
        if (workbookObject != null)
        {
          Marshal.ReleaseComObject(workbookObject);
        }
        if (workbook != null)
        {
          Marshal.ReleaseComObject(workbook);
        }
        throw excep;
      }
      return workbook;
    }



    /// <summary>
    /// Polls every 10 ms, up to 2000 times (about 20 seconds plus lookup time), until some Excel
    /// instance is registered as running. It only confirms registration and releases the reference
    /// it found.
    /// </summary>
    internal static void WaitForExcel()
    {
      int count = 0;
      Application application = GetActiveExcel();
      while (null == application && count < 2000)
      {
        Thread.Sleep(10);
        application = GetActiveExcel();
        count++;
      }
      if (null == application)
      {
        throw new ServerApplicationConnectionException("Unable to get instance of Excel.");
      }
      Release(application);
    }

    internal static _Workbook OpenWorkBook(Application application, string strFile)
    {
      return null;
    }
    #endregion

    #region Constructor
    private ExcelWrapper()
    {
    }

    /// <summary>
    /// Only stores the path and settings and creates the shared-resource object. Excel is not
    /// touched until a start method runs.
    /// </summary>
    internal ExcelWrapper(string filePath, ParserWriterSettings parserWriterSettings)
    {
      mFilePath = filePath;
      mParserWriterSettings = parserWriterSettings;

      mApplication = null;
      mWorkbook = null;
      mResourceReleased = false;

      mSharedResource = new SharedResource("Excel.Application");
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Takes the shared resource before anything else, then always starts a new Excel instance. The
    /// version must be read before the settings adjust macro defaults and before the open step
    /// chooses between Open and _Open.
    /// </summary>
    internal void StartExcelAndOpenWorkbook()
    {
      WaitForResource();
      Application application = null;

      mApplication = null;
      mWorkbook = null;

      try
      {
        mApplication = GetNewExcel();
        WaitForExcel();

        mVersion = GetVersion(mApplication);
        mIsFileWithMacros = IsExcleFileHasMacro(mFilePath);

        SetExcelVersionType();

        CheckForExcelOlderThan8();
        CheckForExcel8AndNewerFiles();

        // Runs before opening because the opening path branches on FileWithMacroProcessing, which
        // this call may change.
        mParserWriterSettings.ChangeDefaultsToValuesForMacroHandling(mVersion, mIsFileWithMacros);
        StartExcelAndOpenWorkbookDependingOnTheSecuritySettings();
        // Protection can only be read from the opened workbook. A protected file is therefore
        // opened first and then rejected through the catch below, which quits Excel.
        CheckForProtectedWorkbooks();
      }
      catch (Exception excep)
      {
        // Releases whatever was obtained and quits Excel. Every failure then surfaces as
        // ServerApplicationConnectionException with the original as inner exception.
        if (mWorkbook != null)
        {
          Release(mWorkbook);
        }
        if (mApplication != null)
        {
          try
          {
            mApplication.Quit();
          }
          catch
          {
          }
          Release(mApplication);
        }
        if (application != null)
        {
          Release(application);
        }
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }

    /// <summary>
    /// Preview variant. It reuses a running Excel when one exists and hides only a newly started
    /// one. The macro flag comes from the original file, while mFilePath is the copy prepared from
    /// it later.
    /// </summary>
    internal void StartExcelAndOpenWorkbookForPreview(string originalFileName, bool doCleanUp)
    {
      WaitForResource();
      Application application = null;

      mApplication = null;
      mWorkbook = null;

      try
      {
          mApplication = GetActiveExcel();
          if (null == mApplication)
          {
              mApplication = GetNewExcel();
              mApplication.Visible = false;
          }

        WaitForExcel();

        mVersion = GetVersion(mApplication);
        mIsFileWithMacros = IsExcleFileHasMacro(originalFileName);

        CheckForExcelOlderThan8();
        CheckForExcel8AndNewerFiles();

        mParserWriterSettings.ChangeDefaultsToValuesForMacroHandling(mVersion, mIsFileWithMacros);

        StartExcelAndOpenWorkbookDependingOnTheSecuritySettingsForPreview(originalFileName, doCleanUp);

        CheckForProtectedWorkbooks();
      }
      catch (Exception excep)
      {
        if (mWorkbook != null)
        {
          Release(mWorkbook);
        }
        if (mApplication != null)
        {
          // This quits Excel even when it was an already running instance picked up by
          // GetActiveExcel above.
          mApplication.Quit();
          Release(mApplication);
        }
        if (application != null)
        {
          Release(application);
        }
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }

    /// <summary>
    /// When saving, .xlt templates go through SaveTemplateFile and other files are saved in place,
    /// ignoring save errors. When not saving, Saved is set so the close discards changes. Either
    /// way the workbook and then Excel are closed and released, and the finally block frees the
    /// shared resource even if a step throws.
    /// </summary>
    internal void CloseAndReleaseWorkbookAndExcel(bool saveFile)
    {
      try
      {
        if (mWorkbook != null)
        {
          if (saveFile)
          {
            if (IsTemplate(mFilePath))
            {
              SaveTemplateFile(mFilePath);
            }
            else
            {
              try
              {
                mWorkbook.Save();
              }
              catch
              {
                //ignore ... if Excel was alerted that the file to save is blocked or unavailable 
              }
              mWorkbook.Close(MsoTriState.msoFalse, System.Reflection.Missing.Value, MsoTriState.msoFalse);

            }
          }
          else
          {
            mWorkbook.Saved = true;
            mWorkbook.Close(MsoTriState.msoFalse, System.Reflection.Missing.Value, MsoTriState.msoFalse);
          }
          Release(mWorkbook);
          mWorkbook = null;
        }
        if (mApplication != null)
        {
          // Restores the security level that was forced off when opening. The default check skips
          // the restore when no value was captured.
          if (mVersion >= 10 && mOldAutomationSecurity != default(MsoAutomationSecurity))
          {
            mApplication.AutomationSecurity = mOldAutomationSecurity;
          }
          
          try
          {
              mApplication.Quit();
          }
          catch
          {
              
          }
          

          Release(mApplication);
          mApplication = null;
        }
      }
      catch
      {
      }
      finally
      {
        // After a normal close both fields are null, so this call mainly reaches ReleaseResource.
        ReleaseExcel();
        ReleaseResource();
      }
    }

    internal Application Application
    {
      get { return mApplication; }
    }

    internal _Workbook Workbook
    {
      get { return mWorkbook; }
    }


    internal ExcelVersionType ExcelVersionType
    {
      get { return mExcelVersionType; }
    }

    /// <summary>
    /// Releases the COM references without closing the workbook or quitting Excel, then frees the
    /// shared resource.
    /// </summary>
    internal void ReleaseExcel()
    {
      try
      {
        if (mWorkbook != null)
        {
          Release(mWorkbook);
        }
        if (mApplication != null)
        {
          Release(mApplication);
        }
      }
      catch
      {
      }
      finally
      {
        ReleaseResource();
      }
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Blocks until the shared resource is obtained. It resets the flag so the next ReleaseResource
    /// actually releases it.
    /// </summary>
    private void WaitForResource()
    {
      mSharedResource.WaitForResource();
      mResourceReleased = false;
    }

    private void ReleaseResource()
    {
      if (!mResourceReleased)
      {
        mSharedResource.ReleaseResource();
        mResourceReleased = true;
      }
    }

    /// <summary>
    /// Deletes .xls files in the system temp folder whose full path contains the temporary marker.
    /// This substring check is case-sensitive, unlike IsFileTemporary.
    /// </summary>
    private void RemoveTemporaryFiles()
    {
      string[] files = System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "*.xls");
      foreach (string fileName in files)
      {
        if (fileName.IndexOf(FileManager.GetTemporaryFilePathStart()) != -1)
        {
          File.Delete(fileName);
        }
      }
    }

    /// <summary>
    /// Only the .xlt extension counts as a template, compared case-insensitively.
    /// </summary>
    private bool IsTemplate(string filePath)
    {
      string extension = Path.GetExtension(filePath);
      extension = extension.ToLower();
      if (extension == ".xlt")
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Saves a copy at a temp-folder path built from the extension alone, closes the workbook, then
    /// copies that file over the original and deletes it. For example, for a.xlt the copy is a file
    /// named .xlt in the temp folder. Any failure is swallowed so the close can continue.
    /// </summary>
    private void SaveTemplateFile(string filePath)
    {
      string directory = Path.GetTempPath();
      string targetPath = Path.Combine(directory, Path.GetExtension(filePath));
      try
      {
        mWorkbook.SaveCopyAs(targetPath);
        mWorkbook.Saved = true;
        mWorkbook.Close(MsoTriState.msoFalse, System.Reflection.Missing.Value, MsoTriState.msoFalse);

        if (targetPath != filePath)
        {
          File.Copy(targetPath, filePath, true);
          File.Delete(targetPath);
        }
      }
      catch
      {
        // ignore...
        // Template is read only with template extension manually changed
        // If so , no exceptions should be thrown...
      }
    }

    /// <summary>
    /// Maps major versions 8 to 11 onto the enum. Any other version, including newer ones, becomes
    /// unkown.
    /// </summary>
    private void SetExcelVersionType()
    {
      switch (mVersion)
      {
        case 8:
          mExcelVersionType = ExcelVersionType.excel97;
          break;
        case 9:
          mExcelVersionType = ExcelVersionType.excel2k;
          break;
        case 10:
          mExcelVersionType = ExcelVersionType.excelxp;
          break;
        case 11:
          mExcelVersionType = ExcelVersionType.excel2003;
          break;
        default:
          mExcelVersionType = ExcelVersionType.unkown;
          break;
      }
    }

    /// <summary>
    /// Rejects any major version below 8.
    /// </summary>
    private void CheckForExcelOlderThan8()
    {
      if (mVersion < 8)
      {
        throw new DocumentStructureException("The excel version is older than Excel 97 version");
      }
    }

    /// <summary>
    /// On Excel 8, rejects files whose version, as read by GetExcelFileVersion, is above 8. Other
    /// Excel versions skip the file check.
    /// </summary>
    private void CheckForExcel8AndNewerFiles()
    {
      if (mVersion == 8 && GetExcelFileVersion(mFilePath) > 8)
      {
        throw new DocumentStructureException("The file version is newer than Excel 97 version and cannot be openned.");
      }
    }

    /// <summary>
    /// Rejects the workbook when either its structure or its windows are protected.
    /// </summary>
    private void CheckForProtectedWorkbooks()
    {
      if (mWorkbook.ProtectStructure || mWorkbook.ProtectWindows)
      {
        throw new DocumentStructureException("You cannot use this command on a protected sheet. To unprotect the sheet, use the Unprotect Sheet command (Tools menu, Protection submenu). You may be prompted for a password.");
      }
    }

    /// <summary>
    /// Three outcomes, depending on the setting. UseExcelSecurityLevels opens the file through the
    /// shell, picks up the resulting workbook and hides Excel. Off with a macro file fails
    /// outright. Otherwise the workbook opens through the automation object, with macros first
    /// forced off on version 10 or later for DisableMacroInOpenedFile or Off.
    /// </summary>
    private void StartExcelAndOpenWorkbookDependingOnTheSecuritySettings()
    {
      if (mParserWriterSettings.FileWithMacroProcessing == FileWithMacroProcessing.UseExcelSecurityLevels)
      {
        mWorkbook = OpenWorkbookByShellExecute();
        mApplication.Visible = false;
        return;
      }

      if (mParserWriterSettings.FileWithMacroProcessing == FileWithMacroProcessing.Off && mIsFileWithMacros)
      {
        throw new ApplicationException("File contains macros and for security reasons will not be converted.\r\nPlease change the Excel macro security settings to high and/or settings in Filter Definition File - Excel.xml.");
      }

      if ((mParserWriterSettings.FileWithMacroProcessing == FileWithMacroProcessing.DisableMacroInOpenedFile || mParserWriterSettings.FileWithMacroProcessing == FileWithMacroProcessing.Off) && mVersion >= 10)
      {
        mOldAutomationSecurity = mApplication.AutomationSecurity;
        mApplication.AutomationSecurity = MsoAutomationSecurity.msoAutomationSecurityForceDisable;
      }

      mWorkbook = OpenWorkBook();
    }

    /// <summary>
    /// Differs from the non-preview path in order. Security is forced off before the macro check,
    /// temporary workbooks and files are removed when doCleanUp is set, and the target copy is
    /// prepared from the original before either opening method runs.
    /// </summary>
    private void StartExcelAndOpenWorkbookDependingOnTheSecuritySettingsForPreview(string originalFileName, bool doCleanUp)
    {

      if ((mParserWriterSettings.FileWithMacroProcessing == FileWithMacroProcessing.DisableMacroInOpenedFile || mParserWriterSettings.FileWithMacroProcessing == FileWithMacroProcessing.Off) && mVersion >= 10)
      {
        mOldAutomationSecurity = mApplication.AutomationSecurity;
        mApplication.AutomationSecurity = MsoAutomationSecurity.msoAutomationSecurityForceDisable;
      }

      if (mParserWriterSettings.FileWithMacroProcessing == FileWithMacroProcessing.Off && mIsFileWithMacros)
      {
        throw new ApplicationException("File contains macros and for security reasons will not be converted.\r\nPlease change the Excel macro security settings to high and/or settings in Filter Definition File - Excel.xml.");
      }

      if (doCleanUp)
      {

        string temporaryTempPathStart = FileManager.GetTemporaryFilePathStart();
        CloseAllTemporaryDocuments(mApplication, temporaryTempPathStart);
        RemoveTemporaryFiles();

      }

      FileManager.PrepareTargetFile(originalFileName, mFilePath);

        if (mParserWriterSettings.FileWithMacroProcessing == FileWithMacroProcessing.UseExcelSecurityLevels)
        {
          mWorkbook = OpenWorkbookByShellExecute();
          mApplication.Visible = false;
        }
        else
        {
          mWorkbook = OpenWorkBook();
        }
    }

    /// <summary>
    /// Version 10 and later use Open, earlier versions use _Open, and the two take different
    /// argument counts. The second argument, UpdateLinks, is 0, so links are not updated on
    /// opening.
    /// </summary>
    private _Workbook OpenWorkBook()
    {
      _Workbook workbook = null;
      Workbooks workbooks = null;
      try
      {
        workbooks = mApplication.Workbooks;
        if (mVersion >= 10)
        {
          workbook = workbooks.Open(mFilePath, 0, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
        }
        else
        {
          workbook = workbooks._Open(mFilePath, 0, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
        }
        Release(workbooks);
        return workbook;

      }
      catch (Exception excep)
      {
        Release(workbooks);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
    }

    /// <summary>
    /// Refuses a file that is already registered as open. The workbook found after the shell call
    /// is then the one this call opened.
    /// </summary>
    private _Workbook OpenWorkbookByShellExecute()
    {
      _Workbook workbook = null;

      try
      {
        workbook = GetWorkbook(mFilePath);
        if (workbook != null)
        {
          throw new ApplicationException("File is already open in Excel. Please close it and try again.");
        }
        // The value 5 is the show-window command passed to ShellExecute. The workbook is then
        // looked up through the running object table, polling until it has registered there.
        ShellExecute(0, "open", mFilePath, "", "", 5);
        workbook = GetWorkbook(mFilePath);
        // Retries up to 2000 times, 10 ms apart (about 20 seconds), before giving up.
        for (int count = 0; workbook == null && count < 2000; count++)
        {
          Thread.Sleep(10);
          workbook = GetWorkbook(mFilePath);
        }
        if (workbook == null)
        {
          throw new ApplicationException("Unable to get the opened workbook.");
        }
      }
      catch (Exception excep)
      {
        // Every failure, including the already-open case, is rethrown as
        // ServerApplicationConnectionException with the original as inner exception.
        if (workbook != null)
        {
          Release(workbook);
        }
        throw new ServerApplicationConnectionException("Unable to open Excel", excep);
      }
      return workbook;
    }

    /// <summary>
    /// Takes the version from the range's owning application and releases that reference. The range
    /// itself is left to the caller.
    /// </summary>
    internal static int GetVersion(Range range)
    {
      int version = 0;
      Application application = null;

      try
      {
        application = range.Application;
        version = GetVersion(application);
        Release(application);
      }
      catch (Exception excep)
      {
        if (application != null)
        {
          Release(application);
        }
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
      return version;
    }
		
    /// <summary>
    /// Keeps the text before the first dot, so "11.0" gives 11. A version with no dot is parsed
    /// whole. Unparsable text throws after the application passed in has been released.
    /// </summary>
    internal static int GetVersion(Application application)
    {
      int version = 0;

      try
      {
        string excelVersion = application.Version;
        int position = excelVersion.IndexOf(".");
        if (position > 0)
        {
          excelVersion = excelVersion.Substring(0, position);
        }
        version = int.Parse(excelVersion);
      }
      catch(Exception excep)
      {
        Release(application);
        throw new ServerApplicationConnectionException(excep.Message, excep);
      }
      return version;
    }

    /// <summary>
    /// Reads the version stored in the file itself, independent of the running Excel.
    /// </summary>
    private static int GetExcelFileVersion(string filePath)
    {
      Drarovex.Interop.ExcelFileSniffer.IXLFileSniffer fileSnifferInterface = new Drarovex.Interop.ExcelFileSniffer.CXLFileSnifferClass();
      return fileSnifferInterface.GetVersion(filePath);

    }

    /// <summary>
    /// Reads the HasMacros document property without opening the file in Excel. Any failure while
    /// reading the properties is treated as no macros.
    /// </summary>
    private static bool IsExcleFileHasMacro(string strFile)
    {
      Drarovex.Interop.DsoFile.PropertyReader propertyReader = null;
      Drarovex.Interop.DsoFile.DocumentProperties documentProperties = null;

      try
      {
        propertyReader = new Drarovex.Interop.DsoFile.PropertyReaderClass();
        documentProperties = propertyReader.GetDocumentProperties(strFile);

        if (documentProperties.HasMacros)
        {
          return true;
        }
        
        return false;
      }
      catch
      {
        if (documentProperties != null)
        {
          Release(documentProperties);
        }
        if (propertyReader != null)
        {
          Release(propertyReader);
        }
        return false;
      }
      finally
      {
        if (documentProperties != null)
        {
          Release(documentProperties);
        }
        if (propertyReader != null)
        {
          Release(propertyReader);
        }
      }
    }

    #endregion
  }
}
