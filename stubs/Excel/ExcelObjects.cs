// Stand-in for Excel itself (the server application behind Drarovex.Interop.Excel): a plain,
// invisible in-process "Excel" that opens, changes and saves real workbook files (.xls, .xlsx)
// through NPOI. It models workbooks, sheets, cells with their text, number values, formulas,
// character formatting, hidden rows and columns, hyperlinks, and cell comments (which Excel shows
// as comment shapes). Charts, drawings, form controls, pivot tables and windows are not modelled:
// a sheet's shapes are its comments, and a workbook has no pivot caches and no windows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Office.Core;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;

namespace Drarovex.Interop.Excel
{
    /// <summary>The coclass of <see cref="Application"/>: a new, invisible Excel.</summary>
    public class ApplicationClass : Application
    {
        private readonly List<WorkbookObject> mWorkbooks = new List<WorkbookObject>();

        /// <summary>
        /// The instance that is running, as Excel registers itself in the running object table
        /// when it starts and leaves it when it quits; null when none runs.
        /// </summary>
        public static Application Running { get; private set; }

        public ApplicationClass()
        {
            Running = this;
        }

        public MsoAutomationSecurity AutomationSecurity { get; set; } = MsoAutomationSecurity.msoAutomationSecurityLow;

        public string Version
        {
            // Always "16.0" here, whatever the program is; Excel reports its own version.
            get { return "16.0"; }
        }

        public bool Visible { get; set; }

        public Windows Windows
        {
            // Always empty here; Excel has a window for each open workbook.
            get { return new NoWindows(); }
        }

        public Workbooks Workbooks
        {
            get { return new WorkbooksObject(this, mWorkbooks); }
        }

        /// <summary>Closes every workbook without saving and ends this Excel.</summary>
        public void Quit()
        {
            mWorkbooks.Clear();
            if (Running == this)
            {
                Running = null;
            }
        }

        /// <summary>Only pivot cache sources are converted; the stand-in has no pivot tables.</summary>
        public object ConvertFormula(object Formula, XlReferenceStyle FromReferenceStyle, object ToReferenceStyle, object ToAbsolute, object RelativeTo)
        {
            // Always throws here; Excel converts any formula between A1 and R1C1 style.
            throw new NotSupportedException("The Excel stand-in has no pivot tables.");
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            // Always throws here; Excel gives the range on the active sheet.
            throw new NotSupportedException("The Excel stand-in has no pivot tables.");
        }
    }

    internal class WorkbooksObject : Workbooks
    {
        private readonly ApplicationClass mApplication;
        private readonly List<WorkbookObject> mWorkbooks;

        internal WorkbooksObject(ApplicationClass application, List<WorkbookObject> workbooks)
        {
            mApplication = application;
            mWorkbooks = workbooks;
        }

        public int Count
        {
            get { return mWorkbooks.Count; }
        }

        public Workbook this[object Index]
        {
            // Only a number works here; Excel also takes a workbook's name.
            get { return mWorkbooks[Convert.ToInt32(Index) - 1]; }
        }

        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            // Every argument but Filename is ignored here, so ReadOnly, Password and the rest have
            // no effect; Excel honours them.
            WorkbookObject workbook = new WorkbookObject(mApplication, mWorkbooks, Path.GetFullPath(Filename));
            mWorkbooks.Add(workbook);
            return workbook;
        }

        public Workbook _Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru)
        {
            return Open(Filename, UpdateLinks, ReadOnly, Format, Password, WriteResPassword, IgnoreReadOnlyRecommended, Origin, Delimiter, Editable, Notify, Converter, AddToMru, null, null);
        }
    }

    internal class WorkbookObject : Workbook
    {
        private readonly ApplicationClass mApplication;
        private readonly List<WorkbookObject> mOpenWorkbooks;
        private readonly Dictionary<string, IFont> mFonts = new Dictionary<string, IFont>();

        internal WorkbookObject(ApplicationClass application, List<WorkbookObject> openWorkbooks, string path)
        {
            mApplication = application;
            mOpenWorkbooks = openWorkbooks;
            FullName = path;
            using (MemoryStream content = new MemoryStream(File.ReadAllBytes(path)))
            {
                Book = WorkbookFactory.Create(content);
            }
            Saved = true;
        }

        internal IWorkbook Book { get; private set; }

        internal Application Application
        {
            get { return mApplication; }
        }

        public string FullName { get; private set; }

        public bool Saved { get; set; }

        public bool ProtectStructure
        {
            get { return Book is XSSFWorkbook && ((XSSFWorkbook)Book).IsStructureLocked(); }
        }

        public bool ProtectWindows
        {
            get { return Book is XSSFWorkbook && ((XSSFWorkbook)Book).IsWindowsLocked(); }
        }

        public Sheets Sheets
        {
            get { return new SheetsObject(this); }
        }

        public Windows Windows
        {
            get { return new NoWindows(); }
        }

        /// <summary>
        /// Does nothing here; Excel makes this the active workbook.
        /// </summary>
        public void Activate()
        {
        }

        public Window NewWindow()
        {
            throw new NotSupportedException("The Excel stand-in shows no windows.");
        }

        public PivotCaches PivotCaches()
        {
            return new NoPivotCaches();
        }

        public void Save()
        {
            SaveCopyAs(FullName);
            Saved = true;
        }

        public void SaveCopyAs(object Filename)
        {
            using (MemoryStream content = new MemoryStream())
            {
                Book.Write(content, true);
                File.WriteAllBytes((string)Filename, content.ToArray());
            }
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // Filename and RouteWorkbook are ignored here; Excel saves under Filename when it
            // saves.
            if (IsTrue(SaveChanges))
            {
                Save();
            }
            mOpenWorkbooks.Remove(this);
        }

        private static bool IsTrue(object value)
        {
            if (value is MsoTriState)
            {
                return (MsoTriState)value == MsoTriState.msoTrue;
            }
            return value is bool && (bool)value;
        }

        /// <summary>One workbook font per formatting, made when first needed.</summary>
        internal IFont GetFont(FontSpec spec)
        {
            string key = spec.ToString();
            IFont font;
            if (!mFonts.TryGetValue(key, out font))
            {
                font = Book.CreateFont();
                spec.ApplyTo(font, Book);
                mFonts[key] = font;
            }
            return font;
        }
    }

    internal class SheetsObject : Sheets
    {
        private readonly WorkbookObject mWorkbook;

        internal SheetsObject(WorkbookObject workbook)
        {
            mWorkbook = workbook;
        }

        public int Count
        {
            get { return mWorkbook.Book.NumberOfSheets; }
        }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object Index]
        {
            get { return get_Item(Index); }
        }

        public object get_Item(object Index)
        {
            // Only a number works here; Excel also takes a sheet's name.
            int index = Convert.ToInt32(Index);
            if (index < 1 || index > Count)
            {
                throw new ArgumentOutOfRangeException("Index");
            }
            return new WorksheetObject(mWorkbook, mWorkbook.Book.GetSheetAt(index - 1));
        }
    }

    internal class WorksheetObject : Worksheet
    {
        internal WorksheetObject(WorkbookObject workbook, ISheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
        }

        internal WorkbookObject Workbook { get; private set; }
        internal ISheet Sheet { get; private set; }

        private int Index
        {
            get { return Workbook.Book.GetSheetIndex(Sheet); }
        }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { Workbook.Book.SetSheetName(Index, value); }
        }

        public XlSheetVisibility Visible
        {
            get
            {
                if (Workbook.Book.IsSheetVeryHidden(Index))
                {
                    return XlSheetVisibility.xlSheetVeryHidden;
                }
                return Workbook.Book.IsSheetHidden(Index) ? XlSheetVisibility.xlSheetHidden : XlSheetVisibility.xlSheetVisible;
            }
            set
            {
                Workbook.Book.SetSheetHidden(Index, value == XlSheetVisibility.xlSheetVisible ? SheetState.Visible
                    : value == XlSheetVisibility.xlSheetHidden ? SheetState.Hidden : SheetState.VeryHidden);
            }
        }

        public bool ProtectionMode
        {
            // Always false here, whatever the sheet's protection; Excel reports it.
            get { return false; }
        }

        public bool ProtectScenarios
        {
            get { return Sheet.ScenarioProtect; }
        }

        public bool ProtectContents
        {
            get { return Sheet.Protect; }
        }

        public bool ProtectDrawingObjects
        {
            // Always false here, whatever the sheet's protection; Excel reports it.
            get { return false; }
        }

        public Range Cells
        {
            get { return new RangeObject(this, 1, 1, SpreadsheetLastRow, SpreadsheetLastColumn); }
        }

        public Shapes Shapes
        {
            get { return new CommentShapes(this); }
        }

        internal int SpreadsheetLastRow
        {
            get { return Workbook.Book.SpreadsheetVersion.MaxRows; }
        }

        internal int SpreadsheetLastColumn
        {
            get { return Workbook.Book.SpreadsheetVersion.MaxColumns; }
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            // Cell2 is ignored here and Cell1 must name a single cell; Excel gives the block from
            // Cell1 to Cell2.
            CellReference reference = new CellReference((string)Cell1);
            return new RangeObject(this, reference.Row + 1, reference.Col + 1, reference.Row + 1, reference.Col + 1);
        }

        public void Activate()
        {
            Workbook.Book.SetActiveSheet(Index);
        }

        public void Delete()
        {
            Workbook.Book.RemoveSheetAt(Index);
        }

        /// <summary>Distance in points from the top of the sheet to the top of a row (1-based).</summary>
        internal double RowTop(int row)
        {
            double top = (row - 1) * Sheet.DefaultRowHeightInPoints;
            for (int r = Sheet.FirstRowNum; r >= 0 && r <= Sheet.LastRowNum && r < row - 1; r++)
            {
                top += RowHeight(r + 1) - Sheet.DefaultRowHeightInPoints;
            }
            return top;
        }

        internal double RowHeight(int row)
        {
            IRow sheetRow = Sheet.GetRow(row - 1);
            if (sheetRow == null)
            {
                return Sheet.DefaultRowHeightInPoints;
            }
            return sheetRow.ZeroHeight ? 0 : sheetRow.HeightInPoints;
        }

        internal double ColumnLeft(int column)
        {
            double left = 0;
            for (int c = 1; c < column; c++)
            {
                left += ColumnWidth(c);
            }
            return left;
        }

        internal double ColumnWidth(int column)
        {
            return Sheet.IsColumnHidden(column - 1) ? 0 : Sheet.GetColumnWidthInPixels(column - 1) * 0.75;
        }
    }

    /// <summary>
    /// A block of cells, or (from SpecialCells) a list of such blocks. As the Rows or Columns of
    /// a block it counts rows or columns and tells whether they are hidden.
    /// </summary>
    internal class RangeObject : Range
    {
        private enum Kind { Cells, Rows, Columns }

        private readonly WorksheetObject mSheet;
        private readonly int mFirstRow, mFirstColumn, mLastRow, mLastColumn;
        private readonly Kind mKind;
        private readonly List<RangeObject> mAreas;

        internal RangeObject(WorksheetObject sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
            : this(sheet, firstRow, firstColumn, lastRow, lastColumn, Kind.Cells, null)
        {
        }

        private RangeObject(WorksheetObject sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, Kind kind, List<RangeObject> areas)
        {
            mSheet = sheet;
            mFirstRow = firstRow;
            mFirstColumn = firstColumn;
            mLastRow = lastRow;
            mLastColumn = lastColumn;
            mKind = kind;
            mAreas = areas ?? new List<RangeObject> { this };
        }

        public Application Application
        {
            get { return mSheet.Workbook.Application; }
        }

        public Worksheet Worksheet
        {
            get { return mSheet; }
        }

        public Areas Areas
        {
            get { return new AreasObject(mAreas); }
        }

        public int Row
        {
            get { return mFirstRow; }
        }

        public int Column
        {
            get { return mFirstColumn; }
        }

        public Range Rows
        {
            get { return new RangeObject(mSheet, mFirstRow, mFirstColumn, mLastRow, mLastColumn, Kind.Rows, null); }
        }

        public Range Columns
        {
            get { return new RangeObject(mSheet, mFirstRow, mFirstColumn, mLastRow, mLastColumn, Kind.Columns, null); }
        }

        public int Count
        {
            get
            {
                int rows = mLastRow - mFirstRow + 1;
                int columns = mLastColumn - mFirstColumn + 1;
                return mKind == Kind.Rows ? rows : mKind == Kind.Columns ? columns : rows * columns;
            }
        }

        /// <summary>True when every row (or column) of the range is hidden.</summary>
        public object Hidden
        {
            get
            {
                if (mKind == Kind.Columns)
                {
                    for (int c = mFirstColumn; c <= mLastColumn; c++)
                    {
                        if (!mSheet.Sheet.IsColumnHidden(c - 1))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                for (int r = mFirstRow; r <= mLastRow; r++)
                {
                    IRow row = mSheet.Sheet.GetRow(r - 1);
                    if (row == null || !row.ZeroHeight)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public object Top
        {
            get { return mSheet.RowTop(mFirstRow); }
        }

        public object Left
        {
            get { return mSheet.ColumnLeft(mFirstColumn); }
        }

        public object Height
        {
            get { return mSheet.RowTop(mLastRow) + mSheet.RowHeight(mLastRow) - mSheet.RowTop(mFirstRow); }
        }

        public object Width
        {
            get { return mSheet.ColumnLeft(mLastColumn) + mSheet.ColumnWidth(mLastColumn) - mSheet.ColumnLeft(mFirstColumn); }
        }

        private ICell GetCell(bool create)
        {
            IRow row = mSheet.Sheet.GetRow(mFirstRow - 1);
            if (row == null && create)
            {
                row = mSheet.Sheet.CreateRow(mFirstRow - 1);
            }
            ICell cell = row == null ? null : row.GetCell(mFirstColumn - 1);
            if (cell == null && create)
            {
                cell = row.CreateCell(mFirstColumn - 1);
            }
            return cell;
        }

        private CellText CellText
        {
            get { return new CellText(mSheet.Workbook, GetCell(true)); }
        }

        public object HasFormula
        {
            get
            {
                ICell cell = GetCell(false);
                return cell != null && cell.CellType == CellType.Formula;
            }
        }

        public object Value2
        {
            get
            {
                ICell cell = GetCell(false);
                if (cell == null)
                {
                    return null;
                }
                CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (type)
                {
                    case CellType.String:
                        return cell.StringCellValue;
                    case CellType.Numeric:
                        return cell.NumericCellValue;
                    case CellType.Boolean:
                        return cell.BooleanCellValue;
                    default:
                        // Error cells give null here; Excel gives an error value for them.
                        return null;
                }
            }
            set
            {
                if (value is string)
                {
                    // New text takes the cell's own font, as in Excel.
                    CellText text = CellText;
                    text.Save((string)value, new List<FontSpec>(), text.DefaultFont);
                }
                else if (value == null)
                {
                    GetCell(true).SetBlank();
                }
                else
                {
                    // True and false are stored as 1 and 0 here; Excel stores them as TRUE and
                    // FALSE.
                    GetCell(true).SetCellValue(Convert.ToDouble(value));
                }
            }
        }

        /// <summary>The text the cell shows, numbers in their number format.</summary>
        public object Text
        {
            get
            {
                ICell cell = GetCell(false);
                return cell == null ? "" : new DataFormatter().FormatCellValue(cell);
            }
        }

        public Font Font
        {
            get
            {
                CellText text = CellText;
                return new FontObject(text, 0, text.Load().Length);
            }
        }

        public Characters get_Characters(object Start, object Length)
        {
            return CharactersObject.Create(CellText, Start, Length);
        }

        public Hyperlinks Hyperlinks
        {
            get { return new HyperlinksObject(GetCell(false)); }
        }

        /// <summary>The stand-in has no pivot tables, so no cell is in one.</summary>
        public PivotField PivotField
        {
            // Always null here; Excel raises an error for a cell outside a pivot table.
            get { return null; }
        }

        /// <summary>The cells holding text constants (no formulas), each cell an area of its own.</summary>
        public Range SpecialCells(XlCellType Type, object Value)
        {
            // Type and Value are ignored here; Excel picks the cells by them.
            List<RangeObject> areas = new List<RangeObject>();
            ISheet sheet = mSheet.Sheet;
            for (int r = Math.Max(sheet.FirstRowNum, mFirstRow - 1); r >= 0 && r <= sheet.LastRowNum && r < mLastRow; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                {
                    continue;
                }
                foreach (ICell cell in row.Cells)
                {
                    int column = cell.ColumnIndex + 1;
                    if (column >= mFirstColumn && column <= mLastColumn && cell.CellType == CellType.String && cell.StringCellValue.Length > 0)
                    {
                        areas.Add(new RangeObject(mSheet, r + 1, column, r + 1, column));
                    }
                }
            }
            if (areas.Count == 0)
            {
                throw new InvalidOperationException("No cells were found.");
            }
            return new RangeObject(mSheet, areas[0].mFirstRow, areas[0].mFirstColumn, areas[0].mLastRow, areas[0].mLastColumn, Kind.Cells, areas);
        }

        /// <summary>The cell at a 1-based row and column within the range.</summary>
        public object get_Item(object RowIndex, object ColumnIndex)
        {
            int row = mFirstRow + Convert.ToInt32(RowIndex) - 1;
            int column = mFirstColumn + Convert.ToInt32(ColumnIndex) - 1;
            return new RangeObject(mSheet, row, column, row, column);
        }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return get_Item(RowIndex, ColumnIndex); }
        }
    }

    internal class AreasObject : Areas
    {
        private readonly List<RangeObject> mAreas;

        internal AreasObject(List<RangeObject> areas)
        {
            mAreas = areas;
        }

        public int Count
        {
            get { return mAreas.Count; }
        }

        public Range this[int Index]
        {
            get { return mAreas[Index - 1]; }
        }
    }

    /// <summary>The formatting of one character; the key of a workbook font.</summary>
    internal class FontSpec
    {
        internal string Name = "Calibri";
        internal double Size = 11;
        internal bool Bold, Italic, Strikethrough, Subscript, Superscript;
        internal int Underline = (int)XlUnderlineStyle.xlUnderlineStyleNone;
        /// <summary>Office colour, red in the low byte.</summary>
        internal int Color;

        internal static FontSpec From(IFont font, IWorkbook workbook)
        {
            FontSpec spec = new FontSpec();
            spec.Name = font.FontName;
            spec.Size = font.FontHeightInPoints;
            spec.Bold = font.IsBold;
            spec.Italic = font.IsItalic;
            spec.Strikethrough = font.IsStrikeout;
            spec.Subscript = font.TypeOffset == FontSuperScript.Sub;
            spec.Superscript = font.TypeOffset == FontSuperScript.Super;
            switch (font.Underline)
            {
                case FontUnderlineType.Single: spec.Underline = (int)XlUnderlineStyle.xlUnderlineStyleSingle; break;
                case FontUnderlineType.Double: spec.Underline = (int)XlUnderlineStyle.xlUnderlineStyleDouble; break;
                case FontUnderlineType.SingleAccounting: spec.Underline = (int)XlUnderlineStyle.xlUnderlineStyleSingleAccounting; break;
                case FontUnderlineType.DoubleAccounting: spec.Underline = (int)XlUnderlineStyle.xlUnderlineStyleDoubleAccounting; break;
            }
            XSSFFont xssfFont = font as XSSFFont;
            byte[] rgb = xssfFont == null || xssfFont.GetXSSFColor() == null ? null : xssfFont.GetXSSFColor().RGB;
            if (font is HSSFFont && font.Color != NPOI.HSSF.Util.HSSFColor.Automatic.Index)
            {
                NPOI.HSSF.Util.HSSFColor colour = ((HSSFFont)font).GetHSSFColor((HSSFWorkbook)workbook);
                rgb = colour == null ? null : colour.RGB;
            }
            if (rgb != null && rgb.Length >= 3)
            {
                spec.Color = rgb[0] | (rgb[1] << 8) | (rgb[2] << 16);
            }
            return spec;
        }

        internal void ApplyTo(IFont font, IWorkbook workbook)
        {
            font.FontName = Name;
            font.FontHeightInPoints = Size;
            font.IsBold = Bold;
            font.IsItalic = Italic;
            font.IsStrikeout = Strikethrough;
            font.TypeOffset = Subscript ? FontSuperScript.Sub : Superscript ? FontSuperScript.Super : FontSuperScript.None;
            switch ((XlUnderlineStyle)Underline)
            {
                case XlUnderlineStyle.xlUnderlineStyleSingle: font.Underline = FontUnderlineType.Single; break;
                case XlUnderlineStyle.xlUnderlineStyleDouble: font.Underline = FontUnderlineType.Double; break;
                case XlUnderlineStyle.xlUnderlineStyleSingleAccounting: font.Underline = FontUnderlineType.SingleAccounting; break;
                case XlUnderlineStyle.xlUnderlineStyleDoubleAccounting: font.Underline = FontUnderlineType.DoubleAccounting; break;
                default: font.Underline = FontUnderlineType.None; break;
            }
            byte[] rgb = { (byte)(Color & 0xFF), (byte)((Color >> 8) & 0xFF), (byte)((Color >> 16) & 0xFF) };
            if (font is XSSFFont && Color != 0)
            {
                ((XSSFFont)font).SetColor(new XSSFColor(rgb));
            }
            else if (font is HSSFFont && Color != 0)
            {
                // An .xls file has a palette: the nearest of its colours.
                font.Color = ((HSSFWorkbook)workbook).GetCustomPalette().FindSimilarColor(rgb[0], rgb[1], rgb[2]).Indexed;
            }
        }

        internal FontSpec Clone()
        {
            return (FontSpec)MemberwiseClone();
        }

        public override string ToString()
        {
            return string.Join("|", Name, Size, Bold, Italic, Strikethrough, Subscript, Superscript, Underline, Color);
        }
    }

    /// <summary>
    /// Text with a formatting per character, kept in the workbook as a rich text string: a cell's
    /// value or a comment's text. Every change is written to the workbook at once.
    /// </summary>
    internal abstract class FormattedText
    {
        protected readonly WorkbookObject mWorkbook;
        private List<FontSpec> mFonts;

        protected FormattedText(WorkbookObject workbook)
        {
            mWorkbook = workbook;
        }

        internal abstract FontSpec DefaultFont { get; }
        protected abstract IRichTextString Value { get; }
        protected abstract void Store(IRichTextString value);

        internal List<FontSpec> Fonts
        {
            get { return mFonts; }
        }

        /// <summary>Reads the text and the formatting of each character.</summary>
        internal string Load()
        {
            IRichTextString value = Value;
            string text = value == null ? "" : value.String ?? "";
            FontSpec defaultFont = DefaultFont;
            mFonts = new List<FontSpec>();
            for (int i = 0; i < text.Length; i++)
            {
                mFonts.Add(defaultFont);
            }
            for (int run = 0; value != null && run < value.NumFormattingRuns; run++)
            {
                int start = value.GetIndexOfFormattingRun(run);
                int end = run + 1 < value.NumFormattingRuns ? value.GetIndexOfFormattingRun(run + 1) : text.Length;
                IFont font = null;
                if (value is XSSFRichTextString)
                {
                    font = ((XSSFRichTextString)value).GetFontOfFormattingRun(run);
                }
                else if (value is HSSFRichTextString)
                {
                    font = mWorkbook.Book.GetFontAt(((HSSFRichTextString)value).GetFontOfFormattingRun(run));
                }
                FontSpec spec = font == null ? defaultFont : FontSpec.From(font, mWorkbook.Book);
                for (int i = start; i < end && i < text.Length; i++)
                {
                    mFonts[i] = spec;
                }
            }
            return text;
        }

        /// <summary>Writes the text; character i gets fonts[i], the characters beyond fonts get fill.</summary>
        internal void Save(string text, List<FontSpec> fonts, FontSpec fill)
        {
            IRichTextString value = mWorkbook.Book.GetCreationHelper().CreateRichTextString(text);
            int start = 0;
            for (int i = 1; i <= text.Length; i++)
            {
                FontSpec spec = start < fonts.Count ? fonts[start] : fill;
                FontSpec next = i < text.Length ? (i < fonts.Count ? fonts[i] : fill) : null;
                if (next == null || next.ToString() != spec.ToString())
                {
                    value.ApplyFont(start, i, mWorkbook.GetFont(spec));
                    start = i;
                }
            }
            Store(value);
            mWorkbook.Saved = false;
        }
    }

    internal class CellText : FormattedText
    {
        private readonly ICell mCell;

        internal CellText(WorkbookObject workbook, ICell cell)
            : base(workbook)
        {
            mCell = cell;
        }

        internal override FontSpec DefaultFont
        {
            get { return FontSpec.From(mWorkbook.Book.GetFontAt(mCell.CellStyle.FontIndex), mWorkbook.Book); }
        }

        protected override IRichTextString Value
        {
            get { return mCell.CellType == CellType.String ? mCell.RichStringCellValue : null; }
        }

        protected override void Store(IRichTextString value)
        {
            mCell.SetCellValue(value);
        }
    }

    internal class CommentText : FormattedText
    {
        private readonly IComment mComment;

        internal CommentText(WorkbookObject workbook, IComment comment)
            : base(workbook)
        {
            mComment = comment;
        }

        internal override FontSpec DefaultFont
        {
            get { return FontSpec.From(mWorkbook.Book.GetFontAt(0), mWorkbook.Book); }
        }

        protected override IRichTextString Value
        {
            get { return mComment.String; }
        }

        protected override void Store(IRichTextString value)
        {
            mComment.String = value;
        }
    }

    /// <summary>
    /// Some characters of a text. Without a length they reach to the end of the text, however
    /// long it gets; after their text is set they are the new text.
    /// </summary>
    internal class CharactersObject : Characters
    {
        private readonly FormattedText mText;
        private readonly int mStart;
        private int? mLength;

        private CharactersObject(FormattedText text, int start, int? length)
        {
            mText = text;
            mStart = start;
            mLength = length;
        }

        /// <summary>Start is 1-based; a missing start or length means from the first or to the last character.</summary>
        internal static CharactersObject Create(FormattedText text, object start, object length)
        {
            int first = IsMissing(start) ? 0 : Math.Max(0, Convert.ToInt32(start) - 1);
            return new CharactersObject(text, first, IsMissing(length) ? (int?)null : Math.Max(0, Convert.ToInt32(length)));
        }

        private static bool IsMissing(object value)
        {
            return value == null || value is System.Reflection.Missing;
        }

        private int Start(string text)
        {
            return Math.Min(mStart, text.Length);
        }

        private int Length(string text)
        {
            int rest = text.Length - Start(text);
            return mLength.HasValue ? Math.Min(mLength.Value, rest) : rest;
        }

        public int Count
        {
            get { return Length(mText.Load()); }
        }

        public string Text
        {
            get
            {
                string text = mText.Load();
                return text.Substring(Start(text), Length(text));
            }
            set
            {
                // The new characters take the formatting of the first character they replace.
                string text = mText.Load();
                int start = Start(text);
                int length = Length(text);
                List<FontSpec> fonts = mText.Fonts;
                FontSpec fill = start < fonts.Count ? fonts[start] : (fonts.Count > 0 ? fonts[fonts.Count - 1] : mText.DefaultFont);
                string newText = value ?? "";
                List<FontSpec> newFonts = new List<FontSpec>(fonts.GetRange(0, start));
                for (int i = 0; i < newText.Length; i++)
                {
                    newFonts.Add(fill);
                }
                newFonts.AddRange(fonts.GetRange(start + length, fonts.Count - start - length));
                mText.Save(text.Substring(0, start) + newText + text.Substring(start + length), newFonts, fill);
                if (mLength.HasValue)
                {
                    mLength = newText.Length;
                }
            }
        }

        public Font Font
        {
            get
            {
                string text = mText.Load();
                return new FontObject(mText, Start(text), Length(text));
            }
        }
    }

    /// <summary>
    /// The font of some characters. A property that differs between the characters reads as
    /// DBNull; setting a property sets it for all of them.
    /// </summary>
    internal class FontObject : Font
    {
        private readonly FormattedText mText;
        private readonly int mStart;
        private readonly int mLength;

        internal FontObject(FormattedText text, int start, int length)
        {
            mText = text;
            mStart = start;
            mLength = length;
        }

        private object Get(Func<FontSpec, object> property)
        {
            mText.Load();
            List<FontSpec> fonts = mText.Fonts;
            if (mLength == 0 || mStart >= fonts.Count)
            {
                return property(mStart < fonts.Count ? fonts[mStart] : mText.DefaultFont);
            }
            object value = property(fonts[mStart]);
            for (int i = mStart + 1; i < mStart + mLength && i < fonts.Count; i++)
            {
                if (!property(fonts[i]).Equals(value))
                {
                    return DBNull.Value;
                }
            }
            return value;
        }

        private void Set(Action<FontSpec> change)
        {
            string text = mText.Load();
            List<FontSpec> fonts = mText.Fonts;
            for (int i = mStart; i < mStart + mLength && i < fonts.Count; i++)
            {
                FontSpec spec = fonts[i].Clone();
                change(spec);
                fonts[i] = spec;
            }
            mText.Save(text, fonts, mText.DefaultFont);
        }

        public object Bold
        {
            get { return Get(f => f.Bold); }
            set { Set(f => f.Bold = Convert.ToBoolean(value)); }
        }

        public object Italic
        {
            get { return Get(f => f.Italic); }
            set { Set(f => f.Italic = Convert.ToBoolean(value)); }
        }

        public object Strikethrough
        {
            get { return Get(f => f.Strikethrough); }
            set { Set(f => f.Strikethrough = Convert.ToBoolean(value)); }
        }

        public object Subscript
        {
            get { return Get(f => f.Subscript); }
            set { Set(f => { f.Subscript = Convert.ToBoolean(value); f.Superscript &= !f.Subscript; }); }
        }

        public object Superscript
        {
            get { return Get(f => f.Superscript); }
            set { Set(f => { f.Superscript = Convert.ToBoolean(value); f.Subscript &= !f.Superscript; }); }
        }

        public object Underline
        {
            get { return Get(f => f.Underline); }
            set { Set(f => f.Underline = Convert.ToInt32(value)); }
        }

        public object Color
        {
            get { return Get(f => (double)f.Color); }
            set { Set(f => f.Color = Convert.ToInt32(value)); }
        }

        /// <summary>Fonts of the stand-in have RGB colours, never a palette index: automatic.</summary>
        public object ColorIndex
        {
            get { return -4105.0; }
            // Setting does nothing here; in Excel it recolours the characters.
            set { }
        }

        /// <summary>As in Excel, an empty name is refused.</summary>
        public object Name
        {
            get { return Get(f => f.Name); }
            set
            {
                if (string.IsNullOrEmpty(value as string))
                {
                    throw new ArgumentException("Unable to set the Name property of the Font class");
                }
                Set(f => f.Name = (string)value);
            }
        }

        /// <summary>As in Excel, a size outside 1 to 409 points is refused.</summary>
        public object Size
        {
            get { return Get(f => f.Size); }
            set
            {
                double size = Convert.ToDouble(value);
                if (size < 1 || size > 409)
                {
                    throw new ArgumentException("Unable to set the Size property of the Font class");
                }
                Set(f => f.Size = size);
            }
        }
    }

    internal class HyperlinksObject : Hyperlinks
    {
        private readonly ICell mCell;

        internal HyperlinksObject(ICell cell)
        {
            mCell = cell;
        }

        public int Count
        {
            get { return mCell != null && mCell.Hyperlink != null ? 1 : 0; }
        }

        public Hyperlink this[object Index]
        {
            get
            {
                if (Convert.ToInt32(Index) != 1 || Count == 0)
                {
                    throw new ArgumentOutOfRangeException("Index");
                }
                return new HyperlinkObject(mCell.Hyperlink);
            }
        }
    }

    /// <summary>A link to a place in the workbook has a SubAddress, any other link an Address.</summary>
    internal class HyperlinkObject : Hyperlink
    {
        private const string SUBJECT = "?subject=";
        private readonly IHyperlink mLink;

        internal HyperlinkObject(IHyperlink link)
        {
            mLink = link;
        }

        private bool IsInWorkbook
        {
            get { return mLink.Type == HyperlinkType.Document; }
        }

        public string Address
        {
            get
            {
                if (IsInWorkbook)
                {
                    return "";
                }
                int subject = mLink.Address.IndexOf(SUBJECT, StringComparison.OrdinalIgnoreCase);
                return subject < 0 ? mLink.Address : mLink.Address.Substring(0, subject);
            }
            set
            {
                string subject = EmailSubject;
                mLink.Address = subject == null ? value : value + SUBJECT + Uri.EscapeDataString(subject);
            }
        }

        public string SubAddress
        {
            get { return IsInWorkbook ? mLink.Address : ""; }
            set { mLink.Address = value; }
        }

        public string ScreenTip
        {
            get { return mLink is XSSFHyperlink ? ((XSSFHyperlink)mLink).Tooltip ?? "" : ""; }
            set
            {
                if (mLink is XSSFHyperlink)
                {
                    ((XSSFHyperlink)mLink).Tooltip = value;
                }
            }
        }

        /// <summary>The subject of a mail link; null for other links.</summary>
        public string EmailSubject
        {
            get
            {
                int subject = mLink.Type == HyperlinkType.Email ? mLink.Address.IndexOf(SUBJECT, StringComparison.OrdinalIgnoreCase) : -1;
                return subject < 0 ? null : Uri.UnescapeDataString(mLink.Address.Substring(subject + SUBJECT.Length));
            }
            set
            {
                mLink.Address = Address + SUBJECT + Uri.EscapeDataString(value);
            }
        }
    }

    /// <summary>The shapes of a worksheet: in the stand-in, its cell comments in row order.</summary>
    internal class CommentShapes : Shapes
    {
        private readonly WorksheetObject mSheet;
        private readonly List<IComment> mComments = new List<IComment>();

        internal CommentShapes(WorksheetObject sheet)
        {
            mSheet = sheet;
            List<CellAddress> addresses = new List<CellAddress>(sheet.Sheet.GetCellComments().Keys);
            addresses.Sort((a, b) => a.Row != b.Row ? a.Row.CompareTo(b.Row) : a.Column.CompareTo(b.Column));
            foreach (CellAddress address in addresses)
            {
                mComments.Add(sheet.Sheet.GetCellComments()[address]);
            }
        }

        public int Count
        {
            get { return mComments.Count; }
        }

        public Shape Item(object Index)
        {
            int index = Convert.ToInt32(Index);
            return new CommentShape(mSheet, mComments[index - 1], index);
        }
    }

    /// <summary>
    /// A cell comment as Excel shows it: a comment shape beside its cell, hidden until the
    /// mouse is over the cell unless the comment is set to show.
    /// </summary>
    internal class CommentShape : Shape, TextFrame
    {
        private readonly WorksheetObject mSheet;
        private readonly IComment mComment;
        private readonly int mIndex;

        internal CommentShape(WorksheetObject sheet, IComment comment, int index)
        {
            mSheet = sheet;
            mComment = comment;
            mIndex = index;
        }

        public MsoShapeType Type
        {
            get { return MsoShapeType.msoComment; }
        }

        public MsoTriState Visible
        {
            get
            {
                try
                {
                    return mComment.Visible ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                }
                catch (NullReferenceException)
                {
                    return MsoTriState.msoFalse;
                }
            }
        }

        public string Name
        {
            get { return "Comment " + mIndex; }
        }

        public bool Locked { get; set; }

        /// <summary>Where the comment box lies; null when the file does not say (NPOI then fails).</summary>
        private IClientAnchor Anchor
        {
            get
            {
                try
                {
                    return mComment.ClientAnchor;
                }
                catch (NullReferenceException)
                {
                    return null;
                }
            }
        }

        public float Top
        {
            get { return (float)mSheet.RowTop((Anchor != null ? Anchor.Row1 : mComment.Row) + 1); }
        }

        public float Left
        {
            get { return (float)mSheet.ColumnLeft((Anchor != null ? Anchor.Col1 : mComment.Column + 1) + 1); }
        }

        public float Width
        {
            get { return Anchor == null ? 96 : (float)(mSheet.ColumnLeft(Anchor.Col2 + 1) - mSheet.ColumnLeft(Anchor.Col1 + 1)); }
        }

        public float Height
        {
            get { return Anchor == null ? 55 : (float)(mSheet.RowTop(Anchor.Row2 + 1) - mSheet.RowTop(Anchor.Row1 + 1)); }
        }

        public TextFrame TextFrame
        {
            get { return this; }
        }

        public Characters Characters(object Start, object Length)
        {
            return CharactersObject.Create(new CommentText(mSheet.Workbook, mComment), Start, Length);
        }

        // A comment is no form control, WordArt, group or diagram; Excel refuses these too.
        public XlFormControl FormControlType
        {
            get { throw new InvalidOperationException("A comment is no form control."); }
        }

        public object DrawingObject
        {
            get { throw new InvalidOperationException("A comment has no drawing object."); }
        }

        public GroupShapes GroupItems
        {
            get { throw new InvalidOperationException("A comment is no group."); }
        }

        public TextEffectFormat TextEffect
        {
            get { throw new InvalidOperationException("A comment is no WordArt."); }
        }

        public Diagram Diagram
        {
            get { throw new InvalidOperationException("A comment is no diagram."); }
        }

        public ShapeRange Ungroup()
        {
            throw new InvalidOperationException("A comment is no group.");
        }
    }

    internal class NoWindows : Windows
    {
        public int Count
        {
            get { return 0; }
        }

        public Window this[object Index]
        {
            get { throw new ArgumentOutOfRangeException("Index"); }
        }

        public object Arrange(XlArrangeStyle ArrangeStyle, object ActiveWorkbook, object SyncHorizontal, object SyncVertical)
        {
            // Does nothing here; Excel arranges its open windows.
            return null;
        }
    }

    internal class NoPivotCaches : PivotCaches
    {
        public int Count
        {
            get { return 0; }
        }

        public PivotCache Item(object Index)
        {
            throw new ArgumentOutOfRangeException("Index");
        }
    }
}
