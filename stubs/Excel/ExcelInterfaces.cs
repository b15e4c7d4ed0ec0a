// Stand-in for Drarovex.Interop.Excel, the imported type library of Excel's object model (Excel is
// a host program that cannot be had). Only the members the filter calls are declared. The classes
// in ExcelObjects.cs implement the workbook, sheet, cell, font, comment and hyperlink parts on
// real workbook files through NPOI; charts, drawings, pivot tables and windows are declared for
// the filter's code but not modelled, so the stand-in never hands them out.
using Microsoft.Office.Core;

namespace Drarovex.Interop.Excel
{
    public enum XlCellType { xlCellTypeConstants = 2 }
    public enum XlSpecialCellsValue { xlTextValues = 2 }
    public enum XlWindowState { xlMaximized = -4137, xlMinimized = -4140, xlNormal = -4143 }
    public enum XlArrangeStyle { xlArrangeStyleHorizontal = -4128 }
    public enum XlSheetVisibility { xlSheetHidden = 0, xlSheetVisible = -1, xlSheetVeryHidden = 2 }
    public enum XlChartType { xl3DArea = -4098, xlSurface = 83, xlSurfaceWireframe = 84, xlSurfaceTopView = 85, xlSurfaceTopViewWireframe = 86 }
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlAxisType { xlCategory = 1, xlValue = 2, xlSeriesAxis = 3 }
    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }
    public enum XlFormControl { xlButtonControl = 0, xlCheckBox = 1, xlDropDown = 2, xlEditBox = 3, xlGroupBox = 4, xlLabel = 5, xlListBox = 6, xlOptionButton = 7, xlScrollBar = 8, xlSpinner = 9 }
    public enum XlUnderlineStyle { xlUnderlineStyleNone = -4142, xlUnderlineStyleSingle = 2, xlUnderlineStyleDouble = -4119, xlUnderlineStyleSingleAccounting = 4, xlUnderlineStyleDoubleAccounting = 5 }

    public interface Application
    {
        MsoAutomationSecurity AutomationSecurity { get; set; }
        object ConvertFormula(object Formula, XlReferenceStyle FromReferenceStyle, object ToReferenceStyle, object ToAbsolute, object RelativeTo);
        void Quit();
        string Version { get; }
        bool Visible { get; set; }
        Windows Windows { get; }
        Workbooks Workbooks { get; }
        Range get_Range(object Cell1, object Cell2);
    }

    public interface Workbooks
    {
        int Count { get; }
        Workbook this[object Index] { get; }
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
        Workbook _Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru);
    }

    public interface _Workbook
    {
        void Activate();
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
        string FullName { get; }
        Window NewWindow();
        PivotCaches PivotCaches();
        bool ProtectStructure { get; }
        bool ProtectWindows { get; }
        void Save();
        void SaveCopyAs(object Filename);
        bool Saved { get; set; }
        Sheets Sheets { get; }
        Windows Windows { get; }
    }

    public interface Workbook : _Workbook { }

    public interface Sheets
    {
        int Count { get; }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        object this[object Index] { get; }
        object get_Item(object Index);
    }

    public interface _Worksheet
    {
        void Activate();
        Range Cells { get; }
        void Delete();
        string Name { get; set; }
        bool ProtectionMode { get; }
        bool ProtectScenarios { get; }
        bool ProtectContents { get; }
        bool ProtectDrawingObjects { get; }
        Shapes Shapes { get; }
        XlSheetVisibility Visible { get; set; }
        Range get_Range(object Cell1, object Cell2);
    }

    public interface Worksheet : _Worksheet { }

    public interface _Chart
    {
        void Activate();
        object Axes(object Type, XlAxisGroup AxisGroup);
        ChartArea ChartArea { get; }
        ChartTitle ChartTitle { get; }
        XlChartType ChartType { get; set; }
        void Delete();
        bool HasTitle { get; set; }
        string Name { get; set; }
        PivotLayout PivotLayout { get; }
        bool ProtectionMode { get; }
        bool ProtectContents { get; }
        bool ProtectDrawingObjects { get; }
        object SeriesCollection(object Index);
        Shapes Shapes { get; }
        bool SizeWithWindow { get; set; }
        XlSheetVisibility Visible { get; set; }
    }

    public interface Chart : _Chart { }

    public interface ChartObject { Chart Chart { get; } }

    public interface ChartArea
    {
        double Top { get; }
        double Left { get; }
        double Width { get; }
        double Height { get; }
    }

    public interface Shapes
    {
        int Count { get; }
        Shape Item(object Index);
    }

    public interface GroupShapes
    {
        int Count { get; }
        Shape Item(object Index);
    }

    public interface ShapeRange
    {
        int Count { get; }
        Shape Item(object Index);
        Shape Regroup();
    }

    public interface Shape
    {
        object DrawingObject { get; }
        XlFormControl FormControlType { get; }
        GroupShapes GroupItems { get; }
        float Top { get; }
        float Left { get; }
        float Width { get; }
        float Height { get; }
        bool Locked { get; set; }
        string Name { get; }
        TextEffectFormat TextEffect { get; }
        TextFrame TextFrame { get; }
        MsoShapeType Type { get; }
        ShapeRange Ungroup();
        MsoTriState Visible { get; }
        Diagram Diagram { get; }
    }

    public interface Range
    {
        Application Application { get; }
        Areas Areas { get; }
        int Column { get; }
        Range Columns { get; }
        int Count { get; }
        Font Font { get; }
        object HasFormula { get; }
        object Top { get; }
        object Left { get; }
        object Width { get; }
        object Height { get; }
        object Hidden { get; }
        Hyperlinks Hyperlinks { get; }
        PivotField PivotField { get; }
        int Row { get; }
        Range Rows { get; }
        Range SpecialCells(XlCellType Type, object Value);
        object Text { get; }
        object Value2 { get; set; }
        Worksheet Worksheet { get; }
        Characters get_Characters(object Start, object Length);
        object get_Item(object RowIndex, object ColumnIndex);
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        object this[object RowIndex, object ColumnIndex] { get; }
    }

    public interface Areas
    {
        int Count { get; }
        Range this[int Index] { get; }
    }

    public interface Characters
    {
        int Count { get; }
        Font Font { get; }
        string Text { get; set; }
    }

    public interface TextFrame
    {
        Characters Characters([System.Runtime.InteropServices.Optional] object Start, [System.Runtime.InteropServices.Optional] object Length);
    }

    /// <summary>Each property is a bool, number or string, or DBNull when it varies within the range.</summary>
    public interface Font
    {
        object Bold { get; set; }
        object Color { get; set; }
        object ColorIndex { get; set; }
        object Italic { get; set; }
        object Name { get; set; }
        object Size { get; set; }
        object Strikethrough { get; set; }
        object Subscript { get; set; }
        object Superscript { get; set; }
        object Underline { get; set; }
    }

    public interface TextEffectFormat
    {
        MsoTriState FontBold { get; set; }
        MsoTriState FontItalic { get; set; }
        string FontName { get; set; }
        float FontSize { get; set; }
        string Text { get; set; }
    }

    public interface AxisTitle
    {
        Font Font { get; }
        double Left { get; }
        double Top { get; }
        string Text { get; set; }
        Characters get_Characters(object Start, object Length);
    }

    public interface ChartTitle
    {
        Font Font { get; }
        double Left { get; }
        double Top { get; }
        string Text { get; set; }
        Characters get_Characters(object Start, object Length);
    }

    public interface Axis
    {
        AxisTitle AxisTitle { get; }
        bool HasTitle { get; set; }
    }

    public interface Series
    {
        string Formula { get; }
        string Name { get; set; }
    }

    public interface SeriesCollection
    {
        int Count { get; }
        Series Item(object Index);
    }

    public interface Window
    {
        object Activate();
        double Top { get; set; }
        double Left { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        XlWindowState WindowState { get; set; }
    }

    public interface Windows
    {
        object Arrange(XlArrangeStyle ArrangeStyle, object ActiveWorkbook, object SyncHorizontal, object SyncVertical);
        int Count { get; }
        Window this[object Index] { get; }
    }

    public interface Hyperlink
    {
        string Address { get; set; }
        string SubAddress { get; set; }
        string ScreenTip { get; set; }
        string EmailSubject { get; set; }
    }

    public interface Hyperlinks
    {
        int Count { get; }
        Hyperlink this[object Index] { get; }
    }

    public interface PivotCaches
    {
        int Count { get; }
        PivotCache Item(object Index);
    }

    public interface PivotCache { object SourceData { get; } }
    public interface PivotLayout { }
    public interface PivotField { }

    public interface Diagram { DiagramNodes Nodes { get; } }

    public interface DiagramNodes
    {
        int Count { get; }
        DiagramNode Item(object Index);
    }

    public interface DiagramNode { Shape Shape { get; } }
}

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }
    public enum MsoAutomationSecurity { msoAutomationSecurityLow = 1, msoAutomationSecurityByUI = 2, msoAutomationSecurityForceDisable = 3 }
    public enum MsoShapeType { msoAutoShape = 1, msoChart = 3, msoComment = 4, msoGroup = 6, msoFormControl = 8, msoTextEffect = 15, msoTable = 19, msoTextBox = 17, msoDiagram = 21 }
}
