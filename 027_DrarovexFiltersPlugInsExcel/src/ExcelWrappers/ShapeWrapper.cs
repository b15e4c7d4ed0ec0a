/*
 * Sorts Excel interop objects (drawing shapes, worksheet cells, chart titles, chart series and
 * axis titles) into concrete ShapeWrapper subclasses through static factory methods, and returns
 * null for items that are hidden, empty, textless or of no known kind. Each factory copies
 * position, size, the caller's indices and the sheet context into the new wrapper. Factories
 * differ in what they keep: the sheet-index shape factory and the cell factory drop the live
 * object and keep only indices, and SetShape and SetCell later fetch it again from
 * mOriginalWorkSheet. The other factories keep the live object. GetShapeText picks a text source
 * by mShapeType, and the Process helpers send formatting start tags, text and end tags to an
 * IEvents output, rethrowing any failure as ServerApplicationConnectionException. Dispose passes
 * every interop object the wrapper still holds to ExcelWrapper.Release.
 */
using System;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.InternalSettings;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
using Drarovex.Interop.Excel;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    /// <summary>
    /// Base for one wrapper per convertible Excel item. Subclasses supply the two conversion
    /// directions, and the static factories choose the subclass.
    /// </summary>
    internal abstract class ShapeWrapper
        : ShapeWrapperBase, IDisposable
    {
        /// <summary>
        /// Position and size as the Excel object reports them. The chart title and axis title
        /// factories set only Top and Left, so Width and Height stay 0 from the constructor. The
        /// series factory sets Top and Left to 0.
        /// </summary>
        private double mTop            = 0;
        private double mLeft           = 0;
        private double mWidth          = 0;
        private double mHeight         = 0;
        /// <summary>
        /// Sheet dimensions supplied by the caller. They are stored unchanged and only exposed
        /// through SheetWidth and SheetHeight.
        /// </summary>
        private double mSheetWidth     = 0;
        private double mSheetHeight    = 0;
        /// <summary>
        /// Index supplied by the caller of a factory. It is read back only through
        /// OriginalCollectionIndex and has no setter.
        /// </summary>
        private int mOriginalCollectionIndex    = 0;

        protected ParserWriterSettings mParserWriterSettings;
        /// <summary>
        /// Nothing in this class assigns mShapeType. GetShapeText, GetContextDescription and
        /// RemoveShapeTagByType all branch on it, so each subclass must set it before those are
        /// called.
        /// </summary>
        protected ShapeType mShapeType;
        protected ExcelVersionType mExcelVersionType;
        /// <summary>
        /// Holds the live shape for the second and third shape factories. The first shape factory
        /// leaves it null until SetShape fetches it by index.
        /// </summary>
        internal Shape mShape;
        /// <summary>
        /// Chart-object holders. Each chart factory fills exactly one of these fields (title,
        /// series or one axis title), and Dispose releases whichever is non-null.
        /// </summary>
        protected ChartTitle mChartTitle;
        protected Series mSeries;
        protected AxisTitle mXAxisTitle;
        protected AxisTitle mYAxisTitle;
        protected AxisTitle mZAxisTitle;
        protected AxisTitle mXSecondAxisTitle;
        protected AxisTitle mYSecondAxisTitle;
        protected AxisTitle mZSecondAxisTitle;
        /// <summary>
        /// Stays null after the cell factory until SetCell looks the cell up by row and column.
        /// </summary>
        protected Range mRange;
        /// <summary>
        /// Set only by the first shape factory. The cell factory receives a sheet index but does
        /// not store it here.
        /// </summary>
        internal int mOriginalSheetIndex;
        /// <summary>
        /// In SetShape, this decides whether mOriginalWorkSheet is cast to _Chart or _Worksheet.
        /// The second and third shape factories leave it at its default, but they also set mShape,
        /// so SetShape never reads it for those wrappers.
        /// </summary>
        internal WorkSheetType mOriginalWorkSheetType;
        /// <summary>
        /// The sheet or chart object the wrapper was built from. Dispose releases it, so the
        /// wrapper owns the reference it was given.
        /// </summary>
        internal object mOriginalWorkSheet;
        /// <summary>
        /// Passed unchanged to Shapes.Item in SetShape.
        /// </summary>
        internal int mOriginalShapeIndex;
        /// <summary>
        /// Column and row passed to the Cells indexer in SetCell.
        /// </summary>
        internal int mOriginalRangeCol;
        internal int mOriginalRangeRow;
        internal string mSheetContextDescription;

        /// <summary>
        /// Writes this item to the output event stream. Subclasses implement it.
        /// </summary>
        internal abstract void DoForwardConversion(IEvents output);
        /// <summary>
        /// Reads this item back from a collection of document elements. Subclasses implement it.
        /// </summary>
        internal abstract void DoBackwardConversion(EDocElementCollection docElementCollection);

        /// <summary>
        /// Shape factory for shapes on a worksheet or chart sheet. It classifies the shape, copies
        /// its geometry, then releases it and keeps only the sheet object and shape index, so later
        /// code must call SetShape before using mShape. Example: a form-control button with text
        /// fails the diagram, auto shape and comment tests and matches IsButtonControlShapeType. A
        /// form control without text fails every control test, because IsFormControlShapeType
        /// requires text, and then also fails IsShapeOrdinaryType, so it is released and null is
        /// returned.
        /// </summary>
        internal static ShapeWrapper CreateWrapper( ParserWriterSettings parserWriterSettings,
                                                    Shape shape,
                                                    int originalCollectionIndex,
                                                    WorkSheetType workSheetType,
                                                    int workSheetIndex,
                                                    int shapeIndex,
                                                    object workSheet,
                                                    string sheetContextDescription,
                                                    ExcelVersionType excelVersionType,
                                                    double sheetWidth,
                                                    double sheetHeight )
        {
            /* PIA */
            if( HiddenContentProcessing.Off == parserWriterSettings.HiddenContentProcessing && shape.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && !IsCommentShapeType( shape ) )
            {
                // With hidden content turned off, an invisible shape is dropped here. Only in this
                // overload are comment shapes that carry text exempt from the visibility test.
                ExcelWrapper.Release( shape );
                return null;
            }
            /*<PIA>*/

            ShapeWrapper shapeWrapper = null;

            // The order of these tests decides the result when a shape could match several.
            // Diagrams come first. Comments and form controls come before text boxes.
            // IsShapeOrdinaryType comes last and catches any remaining shape whose text the
            // ExcelWrapper reports as present.
            if( IsDiagramShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperDiagram();
            }
            else if( IsAutoShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperAutoShape();
            }
            else if( IsCommentShapeType( shape ) )
            {
                // Comment shapes become wrappers only when comment processing is On. Otherwise
                // they are released and skipped, not passed on to the later tests.
                if( CommentProcessing.On == parserWriterSettings.CommentProcessing )
                {
                    shapeWrapper = new ShapeWrapperComment();
                }
                else
                {
                    ExcelWrapper.Release( shape );
                    return null;
                }
            }
            else if( IsButtonControlShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperButtonControl();
            }
            else if( IsCheckBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperCheckBox();
            }
            else if( IsDropDownShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperDropDown();
            }
            else if( IsEditBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperEditBox();
            }
            else if( IsGroupBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperGroupBox();
            }
            else if( IsLabelShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperLabel();
            }
            else if( IsListBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperListBox();
            }
            else if( IsOptionButtonShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperOptionButton();
            }
            else if( IsTextBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperTextbox();
            }
            else if( IsWordArtType( shape ) )
            {
                shapeWrapper = new ShapeWrapperWordArt();
            }
            else if( IsGroupType( shape ) )
            {
                shapeWrapper = new ShapeWrapperGroup();
            }
            else if( IsChartType( shape ) )
            {
                shapeWrapper = new ShapeWrapperChart();
            }
            else if( IsShapeOrdinaryType( shape ) )
            {
                shapeWrapper = new ShapeWrapperShape();
            }
            else
            {
                // No category matched, which includes every shape without text that is not a
                // diagram, WordArt, group or chart. The caller gets null and the shape is
                // released.
                ExcelWrapper.Release( shape );
                return null;
            }

            // Every property is read from the shape before the shape is handed to
            // ExcelWrapper.Release below. mShape is then left null so SetShape rebuilds it from
            // mOriginalWorkSheet, mOriginalWorkSheetType and mOriginalShapeIndex.
            shapeWrapper.mParserWriterSettings          = parserWriterSettings;
            shapeWrapper.mTop                           = shape.Top;
            shapeWrapper.mLeft                          = shape.Left;
            shapeWrapper.mWidth                         = shape.Width;
            shapeWrapper.mHeight                        = shape.Height;
            shapeWrapper.mOriginalCollectionIndex       = originalCollectionIndex;
            shapeWrapper.mOriginalShapeIndex            = shapeIndex;
            shapeWrapper.mOriginalSheetIndex            = workSheetIndex;
            shapeWrapper.mOriginalWorkSheet             = workSheet;
            shapeWrapper.mSheetContextDescription       = sheetContextDescription;
            shapeWrapper.mExcelVersionType              = excelVersionType;
            shapeWrapper.mSheetWidth                    = sheetWidth;
            shapeWrapper.mSheetHeight                   = sheetHeight;
            shapeWrapper.mShape                         = null;
            shapeWrapper.mOriginalWorkSheetType         = workSheetType;
            // The wrapper keeps no reference to this shape object. From here on it can reach the
            // shape only through SetShape.
            ExcelWrapper.Release( shape );

            return shapeWrapper;
        }

        /// <summary>
        /// Shape factory that keeps the live shape in mShape and records no sheet, sheet index or
        /// Excel version. Because mShape is set, SetShape does nothing for these wrappers. The
        /// shape is then owned by the wrapper and released in Dispose.
        /// </summary>
        internal static ShapeWrapper CreateWrapper( ParserWriterSettings parserWriterSettings,
                                                    Shape shape,
                                                    int originalCollectionIndex,
                                                    string sheetContextDescription,
                                                    double sheetWidth,
                                                    double sheetHeight )
        {
            ShapeWrapper shapeWrapper = null;

            // Unlike the sheet-index overload, this test has no comment exemption. A hidden
            // comment shape is dropped whenever hidden content processing is off.
            if( HiddenContentProcessing.Off == parserWriterSettings.HiddenContentProcessing && shape.Visible == Microsoft.Office.Core.MsoTriState.msoFalse )
            {
                ExcelWrapper.Release( shape );
                return null;
            }

            if( IsDiagramShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperDiagram();
            }
            else if( IsAutoShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperAutoShape();
            }
            else if( IsCommentShapeType( shape ) )
            {
                // Comment shapes are kept only when comment processing is On. Otherwise they are
                // released and null is returned.
                if( CommentProcessing.On == parserWriterSettings.CommentProcessing )
                {
                    shapeWrapper = new ShapeWrapperComment();
                }
                else
                {
                    ExcelWrapper.Release( shape );
                    return null;
                }
            }
            else if( IsButtonControlShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperButtonControl();
            }
            else if( IsCheckBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperCheckBox();
            }
            else if( IsDropDownShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperDropDown();
            }
            else if( IsEditBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperEditBox();
            }
            else if( IsGroupBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperGroupBox();
            }
            else if( IsLabelShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperLabel();
            }
            else if( IsListBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperListBox();
            }
            else if( IsOptionButtonShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperOptionButton();
            }
            else if( IsTextBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperTextbox();
            }
            else if( IsWordArtType( shape ) )
            {
                shapeWrapper = new ShapeWrapperWordArt();
            }
            else if( IsGroupType( shape ) )
            {
                shapeWrapper = new ShapeWrapperGroup();
            }
            else if( IsChartType( shape ) )
            {
                shapeWrapper = new ShapeWrapperChart();
            }
            else if( IsShapeOrdinaryType( shape ) )
            {
                shapeWrapper = new ShapeWrapperShape();
            }
            else
            {
                // Unclassified shape: it is released and null is returned, the same as in the
                // other overloads.
                ExcelWrapper.Release( shape );
                return null;
            }

            shapeWrapper.mParserWriterSettings    = parserWriterSettings;
            shapeWrapper.mTop                     = shape.Top;
            shapeWrapper.mLeft                    = shape.Left;
            shapeWrapper.mWidth                   = shape.Width;
            shapeWrapper.mHeight                  = shape.Height;
            shapeWrapper.mOriginalCollectionIndex = originalCollectionIndex;
            // There is no sheet object in this path. Dispose skips the sheet release because the
            // field is null.
            shapeWrapper.mOriginalWorkSheet       = null;
            shapeWrapper.mSheetContextDescription = sheetContextDescription;
            // The wrapper takes over the caller's shape reference. The caller must not release it
            // as well.
            shapeWrapper.mShape                   = shape;
            shapeWrapper.mSheetWidth              = sheetWidth;
            shapeWrapper.mSheetHeight             = sheetHeight;

            return shapeWrapper;
        }

        /// <summary>
        /// Same classification and hidden-content rule as the previous overload. It also stores
        /// excelVersionType, and it too keeps the live shape in mShape.
        /// </summary>
        internal static ShapeWrapper CreateWrapper(ParserWriterSettings parserWriterSettings,
                                                   Shape shape,
                                                   int originalCollectionIndex,
                                                   string sheetContextDescription,
                                                   ExcelVersionType excelVersionType,
                                                   double sheetWidth,
                                                   double sheetHeight)
        {
            ShapeWrapper shapeWrapper = null;

            /* PIA */
            if( HiddenContentProcessing.Off == parserWriterSettings.HiddenContentProcessing && shape.Visible == Microsoft.Office.Core.MsoTriState.msoFalse )
            {
                // Invisible shapes are dropped when hidden content processing is off, with no
                // comment exemption.
                ExcelWrapper.Release( shape );
                return null;
            }
            /* PIA */

            if( IsDiagramShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperDiagram();
            }
            else if( IsAutoShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperAutoShape();
            }
            else if( IsCommentShapeType( shape ) )
            {
                // The comment branch follows the same rule as the other overloads: it wraps only
                // with comment processing On.
                if( CommentProcessing.On == parserWriterSettings.CommentProcessing )
                {
                    shapeWrapper = new ShapeWrapperComment();
                }
                else
                {
                    ExcelWrapper.Release( shape );
                    return null;
                }
            }
            else if( IsButtonControlShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperButtonControl();
            }
            else if( IsCheckBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperCheckBox();
            }
            else if( IsDropDownShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperDropDown();
            }
            else if( IsEditBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperEditBox();
            }
            else if( IsGroupBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperGroupBox();
            }
            else if( IsLabelShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperLabel();
            }
            else if( IsListBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperListBox();
            }
            else if( IsOptionButtonShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperOptionButton();
            }
            else if( IsTextBoxShapeType( shape ) )
            {
                shapeWrapper = new ShapeWrapperTextbox();
            }
            else if( IsWordArtType( shape ) )
            {
                shapeWrapper = new ShapeWrapperWordArt();
            }
            else if( IsGroupType( shape ) )
            {
                shapeWrapper = new ShapeWrapperGroup();
            }
            else if( IsChartType( shape ) )
            {
                shapeWrapper = new ShapeWrapperChart();
            }
            else if( IsShapeOrdinaryType( shape ) )
            {
                shapeWrapper = new ShapeWrapperShape();
            }
            else
            {
                // Unclassified shape: released, null returned.
                ExcelWrapper.Release( shape );
                return null;
            }

            shapeWrapper.mParserWriterSettings      =	parserWriterSettings;
            shapeWrapper.mTop                       =	shape.Top;
            shapeWrapper.mLeft                      =	shape.Left;
            shapeWrapper.mWidth                     =	shape.Width;
            shapeWrapper.mHeight                    =	shape.Height;
            shapeWrapper.mOriginalCollectionIndex   =	originalCollectionIndex;
            shapeWrapper.mOriginalWorkSheet         =   null;
            shapeWrapper.mSheetContextDescription	=	sheetContextDescription;
            // This is the only difference from the previous overload. The version value is stored
            // for the subclasses to use.
            shapeWrapper.mExcelVersionType          =   excelVersionType;
            shapeWrapper.mSheetWidth                =   sheetWidth;
            shapeWrapper.mSheetHeight               =   sheetHeight;
            // The live shape is kept, so the wrapper owns it and Dispose releases it.
            shapeWrapper.mShape                     =   shape;

            return shapeWrapper;
        }

        /// <summary>
        /// Cell factory. It rejects cells in a pivot table, hidden rows or columns (when hidden
        /// content is off), formula cells and cells without text. It wraps cells with a hyperlink
        /// as ShapeWrapperCellHyperlink and other text cells as ShapeWrapperCell. Only row, column
        /// and the sheet object are kept, so SetCell must run before mRange is used. Any exception
        /// during classification returns null.
        /// </summary>
        internal static ShapeWrapper CreateWrapper(ParserWriterSettings parserWriterSettings,
                                                   Range range,
                                                   int originalCollectionIndex,
                                                   WorkSheetType   workSheetType,
                                                   int workSheetIndex,
                                                   int row,
                                                   int col,
                                                   object workSheet,
                                                   string sheetContextDescription,
                                                   double sheetWidth,
                                                   double sheetHeight )
        {
            // Cells that belong to a pivot field are skipped. If reading PivotField throws, the
            // catch below lets classification go on as for an ordinary cell.
            PivotField pivot = null;
            try
            {
                pivot = range.PivotField;
                if( pivot != null )
                {
                    ExcelWrapper.Release( pivot );
                    ExcelWrapper.Release( range );
                    return null;
                }
            }
            catch
            {
                ExcelWrapper.Release( pivot );
            }

            Range cols = null;
            Range rows = null;
            ShapeWrapper shapeWrapper;

            try
            {
                // When hidden content is off, a cell whose column or row reports Hidden as true is
                // dropped. If Hidden cannot be cast to bool, the empty catch keeps the cell and
                // classification continues.
                if( HiddenContentProcessing.Off == parserWriterSettings.HiddenContentProcessing )
                {
                    cols = range.Columns;
                    rows = range.Rows;
                    try
                    {
                        if( (bool)cols.Hidden == true )
                        {
                            ExcelWrapper.Release( range );
                            return null;
                        }
                        if( (bool)rows.Hidden == true )
                        {
                            ExcelWrapper.Release( range );
                            return null;
                        }
                    }
                    catch
                    {
                    }
                }

                // Hyperlinks are tested before formulas, so a formula cell that also has a
                // hyperlink is still wrapped. A formula cell without a hyperlink is always
                // dropped, even if it shows text.
                shapeWrapper = null;
                if( IsCellHyperlinkType( range ) )
                {
                    shapeWrapper = new ShapeWrapperCellHyperlink();
                }
                else if( IsCellFormulaType( range ) )
                {
                    ExcelWrapper.Release( range );
                    return null;
                }
                else if( IsCellOrdinaryType( range ) )
                {
                    shapeWrapper = new ShapeWrapperCell();
                }
                else if( IsEmptyCell( range ) )
                {
                    //there is equivalently <font innertranstype="65535" color="8488" cshading="13382010"></font> tag is the next document element after this empty cell tag, and this font tag surely make problem for importer
                    ExcelWrapper.Release( range );
                    return null;
                }
                else
                {
                    ExcelWrapper.Release( range );
                    return null;
                }

                // Range geometry comes back as object, which is why these values are cast to
                // double. The values are read before the range is released below.
                shapeWrapper.mParserWriterSettings    = parserWriterSettings;
                shapeWrapper.mTop                     = (double)range.Top;
                shapeWrapper.mLeft                    = (double)range.Left;
                shapeWrapper.mWidth                   = (double)range.Width;
                shapeWrapper.mHeight                  = (double)range.Height;
                shapeWrapper.mOriginalCollectionIndex = originalCollectionIndex;
                shapeWrapper.mOriginalRangeCol        = col;
                shapeWrapper.mOriginalRangeRow        = row;
                shapeWrapper.mOriginalWorkSheetType   = workSheetType;
                shapeWrapper.mOriginalWorkSheet       = workSheet;
                shapeWrapper.mSheetContextDescription = sheetContextDescription;
                // The range object is not kept. SetCell fetches it again through the sheet's Cells
                // using mOriginalRangeRow and mOriginalRangeCol.
                shapeWrapper.mRange                   = null;
                shapeWrapper.mSheetWidth              = sheetWidth;
                shapeWrapper.mSheetHeight             = sheetHeight;
                ExcelWrapper.Release( range );

                return shapeWrapper;
            }
            catch
            {
                ExcelWrapper.Release( cols );
                ExcelWrapper.Release( rows );
                ExcelWrapper.Release( pivot );
                ExcelWrapper.Release( range );

                return null;
            }
            finally
            {
                ExcelWrapper.Release( cols );
                ExcelWrapper.Release( rows );
                ExcelWrapper.Release( pivot );
            }
        }

        /// <summary>
        /// Chart title factory. A title with no characters, or one whose characters cannot be read,
        /// is released and yields null. Otherwise the live title is kept in mChartTitle and only
        /// Top and Left are copied.
        /// </summary>
        internal static ShapeWrapper CreateWrapperChartTitle( ParserWriterSettings parserWriterSettings,
                                                               ChartTitle ct,
                                                               int    index,
                                                               object    workSheet,
                                                               string sheetContextDescription,
                                                               double sheetWidth,
                                                               double sheetHeight)
        {
            if( IsEmptyShapeChartTitle(ct) )
            {
                ExcelWrapper.Release( ct );
                return null;
            }

            // The title is stored with no type tests beyond emptiness. The subclass alone decides
            // how it is converted.
            ShapeWrapper shapeWrapper = new ShapeWrapperChartTitle();

            shapeWrapper.mParserWriterSettings = parserWriterSettings;
            shapeWrapper.mTop = ct.Top;
            shapeWrapper.mLeft = ct.Left;
            shapeWrapper.mChartTitle = ct;
            shapeWrapper.mOriginalCollectionIndex = index; 
            shapeWrapper.mOriginalWorkSheet = workSheet;
            shapeWrapper.mSheetContextDescription = sheetContextDescription;
            shapeWrapper.mSheetWidth              = sheetWidth;
            shapeWrapper.mSheetHeight             = sheetHeight;

            return shapeWrapper;
        }

        /// <summary>
        /// Series factory. A series is kept only when it has a non-empty name that appears in
        /// quotes in its formula, as IsEmptyShapeOrInvalidSeries checks. The series has no position
        /// of its own here, so Top and Left are fixed at 0.
        /// </summary>
        internal static ShapeWrapper CreateWrapperSeries( ParserWriterSettings parserWriterSettings,
                                                           Series  ms,
                                                           int     index,
                                                           object     workSheet, 
                                                           string  sheetContextDescription,
                                                           double  sheetWidth,
                                                           double  sheetHeight )
        {
            if( IsEmptyShapeOrInvalidSeries(ms) )
            {
                ExcelWrapper.Release( ms );
                return null;
            }

            // The live series object is kept in mSeries, and Dispose releases it.
            ShapeWrapper shapeWrapper = new ShapeWrapperSeries();

            shapeWrapper.mParserWriterSettings    = parserWriterSettings;
            shapeWrapper.mTop                     = 0;
            shapeWrapper.mLeft                    = 0;
            shapeWrapper.mSeries                  = ms;
            shapeWrapper.mOriginalCollectionIndex = index; 
            shapeWrapper.mOriginalWorkSheet       = workSheet;
            shapeWrapper.mSheetContextDescription = sheetContextDescription;
            shapeWrapper.mSheetWidth              = sheetWidth;
            shapeWrapper.mSheetHeight             = sheetHeight;

            return shapeWrapper;
        }

        /// <summary>
        /// Primary X axis title factory. Empty or unreadable titles yield null. A kept title goes
        /// into mXAxisTitle with its Top and Left.
        /// </summary>
        internal static ShapeWrapper CreateWrapperXAxisTitle( ParserWriterSettings parserWriterSettings,
                                                               AxisTitle at,
                                                               int index,
                                                               object workSheet,
                                                               string sheetContextDescription,
                                                               double sheetWidth,
                                                               double sheetHeight)
        {
            if( IsEmptyShapeAxisTitle(at) )
            {
                ExcelWrapper.Release( at );
                return null;
            }

            ShapeWrapper shapeWrapper = new ShapeWrapperXAxisTitle();

            shapeWrapper.mParserWriterSettings    = parserWriterSettings;
            shapeWrapper.mTop                     = at.Top;
            shapeWrapper.mLeft                    = at.Left;
            shapeWrapper.mOriginalCollectionIndex = index;
            shapeWrapper.mOriginalWorkSheet       = workSheet;
            shapeWrapper.mSheetContextDescription = sheetContextDescription;
            shapeWrapper.mXAxisTitle              = at;
            shapeWrapper.mSheetWidth              = sheetWidth;
            shapeWrapper.mSheetHeight             = sheetHeight;

            return shapeWrapper;
        }

        /// <summary>
        /// Secondary X axis title factory. It applies the same emptiness test and stores the title
        /// in mXSecondAxisTitle.
        /// </summary>
        internal static ShapeWrapper CreateWrapperXAxisTitleSecond(ParserWriterSettings parserWriterSettings,
                                                                    AxisTitle at,
                                                                    int index,
                                                                    object    workSheet,
                                                                    string sheetContextDescription,
                                                                    double sheetWidth,
                                                                    double sheetHeight )
        {
            if( IsEmptyShapeAxisTitle(at) )
            {
                ExcelWrapper.Release( at );
                return null;
            }

            ShapeWrapper shapeWrapper = new ShapeWrapperXSecondAxisTitle();

            shapeWrapper.mParserWriterSettings    = parserWriterSettings;
            shapeWrapper.mTop                     = at.Top;
            shapeWrapper.mLeft                    = at.Left;
            shapeWrapper.mOriginalCollectionIndex = index;
            shapeWrapper.mXSecondAxisTitle        = at;
            shapeWrapper.mOriginalWorkSheet       = workSheet;
            shapeWrapper.mSheetContextDescription = sheetContextDescription;
            shapeWrapper.mSheetWidth              = sheetWidth;
            shapeWrapper.mSheetHeight             = sheetHeight;

            return shapeWrapper;
        }

        /// <summary>
        /// Primary Y axis title factory. It stores the title in mYAxisTitle after the same
        /// emptiness test.
        /// </summary>
        internal static ShapeWrapper CreateWrapperYAxisTitle( ParserWriterSettings parserWriterSettings,
                                                               AxisTitle at,
                                                               int    index,
                                                               object    workSheet,
                                                               string sheetContextDescription,
                                                               double sheetWidth,
                                                               double sheetHeight)
        {
            if( IsEmptyShapeAxisTitle(at) )
            {
                ExcelWrapper.Release( at );
                return null;
            }

            ShapeWrapper shapeWrapper = new ShapeWrapperYAxisTitle();

            shapeWrapper.mParserWriterSettings    = parserWriterSettings;
            shapeWrapper.mTop                     = at.Top;
            shapeWrapper.mLeft                    = at.Left;
            shapeWrapper.mOriginalCollectionIndex = index;
            shapeWrapper.mOriginalWorkSheet       = workSheet;
            shapeWrapper.mSheetContextDescription = sheetContextDescription;
            shapeWrapper.mSheetWidth              = sheetWidth;
            shapeWrapper.mSheetHeight             = sheetHeight;
            shapeWrapper.mYAxisTitle              = at;

            return shapeWrapper;
        }

        /// <summary>
        /// Secondary Y axis title factory. It stores the title in mYSecondAxisTitle.
        /// </summary>
        internal static ShapeWrapper CreateWrapperYAxisTitleSecond( ParserWriterSettings parserWriterSettings,
                                                                     AxisTitle at,
                                                                     int    index,
                                                                     object    workSheet,
                                                                     string    sheetContextDescription,
                                                                     double    sheetWidth,
                                                                     double    sheetHeight)
        {
            if( IsEmptyShapeAxisTitle(at) )
            {
                ExcelWrapper.Release( at );
                return null;
            }

            ShapeWrapper shapeWrapper = new ShapeWrapperYSecondAxisTitle();

            shapeWrapper.mParserWriterSettings    = parserWriterSettings;
            shapeWrapper.mTop                     = at.Top;
            shapeWrapper.mLeft                    = at.Left;
            shapeWrapper.mOriginalCollectionIndex = index;
            shapeWrapper.mOriginalWorkSheet       = workSheet;
            shapeWrapper.mSheetContextDescription = sheetContextDescription;
            shapeWrapper.mSheetWidth              = sheetWidth;
            shapeWrapper.mSheetHeight             = sheetHeight;
            shapeWrapper.mYSecondAxisTitle        = at;

            return shapeWrapper;
        }

        /// <summary>
        /// Secondary Z axis title factory. It stores the title in mZSecondAxisTitle.
        /// </summary>
        internal static ShapeWrapper CreateWrapperZAxisTitleSecond( ParserWriterSettings parserWriterSettings,
                                                                     AxisTitle at,
                                                                     int    index,
                                                                     object    workSheet,
                                                                     string    sheetContextDescription,
                                                                     double    sheetWidth,
                                                                     double    sheetHeight )
        {
            if( IsEmptyShapeAxisTitle(at) )
            {
                ExcelWrapper.Release( at );
                return null;
            }

            ShapeWrapper shapeWrapper = new ShapeWrapperZSecondAxisTitle();

            shapeWrapper.mParserWriterSettings    = parserWriterSettings;
            shapeWrapper.mTop                     = at.Top;
            shapeWrapper.mLeft                    = at.Left;
            shapeWrapper.mOriginalCollectionIndex = index;
            shapeWrapper.mOriginalWorkSheet       = workSheet;
            shapeWrapper.mSheetContextDescription = sheetContextDescription;
            shapeWrapper.mSheetWidth              = sheetWidth;
            shapeWrapper.mSheetHeight             = sheetHeight;
            shapeWrapper.mZSecondAxisTitle        = at;

            return shapeWrapper;
        }

        /// <summary>
        /// Primary Z axis title factory. It stores the title in mZAxisTitle.
        /// </summary>
        internal static ShapeWrapper CreateWrapperZAxisTitle( ParserWriterSettings parserWriterSettings,
                                                               AxisTitle at,
                                                               int    index,
                                                               object    workSheet, 
                                                               string sheetContextDescription,
                                                               double sheetWidth,
                                                               double sheetHeight )
        {
            if( IsEmptyShapeAxisTitle(at) )
            {
                ExcelWrapper.Release( at );
                return null;
            }

            ShapeWrapper shapeWrapper = new ShapeWrapperZAxisTitle();

            shapeWrapper.mParserWriterSettings    = parserWriterSettings;
            shapeWrapper.mTop                     = at.Top;
            shapeWrapper.mLeft                    = at.Left;
            shapeWrapper.mOriginalCollectionIndex = index;
            shapeWrapper.mOriginalWorkSheet       = workSheet;
            shapeWrapper.mSheetContextDescription = sheetContextDescription;
            shapeWrapper.mSheetWidth              = sheetWidth;
            shapeWrapper.mSheetHeight             = sheetHeight;
            shapeWrapper.mZAxisTitle              = at;

            return shapeWrapper;
        }

        /// <summary>
        /// Lazily fetches the shape for wrappers built by the sheet-index factory. It does nothing
        /// when mShape is already set. Any exception is swallowed, leaving mShape null, so code
        /// that reads mShape afterwards gets no live shape.
        /// </summary>
        internal void SetShape()
        {
			Shapes shps = null;
			try
			{
                if( mShape == null )
                {
                    // Chart sheets expose their shapes through _Chart and worksheets through
                    // _Worksheet. The stored sheet type picks the cast, so a wrong type makes the
                    // cast throw and the catch below absorbs it.
                    if( mOriginalWorkSheetType == WorkSheetType.chartsheet )
                    {
                        shps = ( (_Chart)mOriginalWorkSheet ).Shapes;
                    }
                    else
                    {
                        shps = ( (_Worksheet)mOriginalWorkSheet ).Shapes;
                    }

                    // The stored index is passed to Shapes.Item as given. It must therefore match
                    // the index the caller used when it enumerated the shapes.
                    mShape = shps.Item( mOriginalShapeIndex );
					ExcelWrapper.Release(shps);
                }
            }
            catch
            {
                ExcelWrapper.Release( shps );
            }
        }

        /// <summary>
        /// Lazily fetches the cell for wrappers built by the cell factory, looking it up as
        /// Cells[row, column] on the stored worksheet. It does nothing if mRange is already set and
        /// swallows any failure.
        /// </summary>
        internal void SetCell()
        {
			Range rngs = null;
			try
			{
                if( mRange == null )
                {
                    rngs = ((_Worksheet)(Worksheet)mOriginalWorkSheet).Cells;
                    mRange = (Range)rngs[mOriginalRangeRow, mOriginalRangeCol];
					ExcelWrapper.Release(rngs);
                }
            }
            catch
            {
                ExcelWrapper.Release( rngs );
            }
        }

        /// <summary>
        /// Returns the text that describes this item. Cells return Value2 as a string, after
        /// fetching the cell. Chart and axis titles return their Text. A series returns its Name.
        /// Chart shapes, diagrams and groups return the shape name. Every other type returns the
        /// text frame contents through GetNormalShapeText.
        /// </summary>
        protected string GetShapeText()
        {
            switch( mShapeType )
            {
                case (ShapeType.cell):
                    // The cell factory leaves mRange null, so the cell must be fetched before its
                    // value is read.
                    SetCell();
                    return (mRange.Value2).ToString();

                case (ShapeType.title):
                    return mChartTitle.Text;

                case (ShapeType.xaxis):
                    return mXAxisTitle.Text;
                    
                case (ShapeType.yaxis):
                    return mYAxisTitle.Text;

                case (ShapeType.zaxis):
                    return mZAxisTitle.Text;

                case (ShapeType.xsecondaryaxis):
                    return mXSecondAxisTitle.Text;

                case (ShapeType.ysecondaryaxis):
                    return mYSecondAxisTitle.Text;

                case (ShapeType.zsecondaryaxis):
                    return mZSecondAxisTitle.Text;

                case (ShapeType.serie):
                    return mSeries.Name;

                // For charts, diagrams and groups the shape name stands in for text content.
                // SetShape runs first because mShape may still be null.
                case ( ShapeType.chartshape ):
                {
                    SetShape();
                    return mShape.Name;
                }
                case (ShapeType.diagram):
                {
                    SetShape();
                    return mShape.Name;
                }
                case (ShapeType.group):
                {
                    SetShape();
                    return mShape.Name;
                }

                // Any other shape type falls through here, including every form control and text
                // box. Its text comes from the text frame.
                default:
                {
                    SetShape();
                    return GetNormalShapeText();
                }
            }
        }

        /// <summary>
        /// Reads the whole text of mShape's text frame, since Characters with both arguments
        /// missing covers all characters. It returns an empty string if any step throws, for
        /// example when the shape has no text frame.
        /// </summary>
        protected string GetNormalShapeText()
        {
            string text = "";
            TextFrame tf = null;
            Characters chars = null;

            try
            {
                tf = mShape.TextFrame;
                chars = tf.Characters( Type.Missing, Type.Missing );
                text = chars.Text;
				ExcelWrapper.Release(tf);
				ExcelWrapper.Release(chars);
			}
            catch
            {
                ExcelWrapper.Release( tf );
                ExcelWrapper.Release( chars );
            }

            return text;
        }

        /// <summary>
        /// Shortens the item's own text for display, using GetShapeText.
        /// </summary>
        protected string GetVisiblePartOfContextDescription()
        {
            return GetVisiblePartOfContextDescription( GetShapeText() );
        }

        /// <summary>
        /// Cuts the text to 80 characters plus "..." and turns line breaks into spaces. Example: a
        /// 100-character string becomes its first 80 characters followed by "...", 83 in all. CRLF
        /// pairs are replaced before lone LF, so "a\r\nb" becomes "a b" and not "a\r b". Character
        /// 0xB is also replaced by a space.
        /// </summary>
        protected string GetVisiblePartOfContextDescription(string description)
        {
            if ( description.Length > 80 )
            {
                description = description.Substring( 0, 80) + "...";
            }

            description = description.Replace( "\r\n", " " );
            description = description.Replace( "\n", " " );
            description = description.Replace( (char)0xB, ' ' );
            return description;
        }

        /// <summary>
        /// Builds a label made of the shape type name, a colon and the shortened text. For example,
        /// a cell holding "Total" gives the ShapeType name followed by ": Total".
        /// </summary>
        internal string GetContextDescription()
        {
            return mShapeType.ToString() + ": " + GetVisiblePartOfContextDescription();
        }

        /// <summary>
        /// Only subclasses can be created, and the static factories fill in the remaining fields
        /// after construction. Sheet sizes and references start at their defaults.
        /// </summary>
        protected ShapeWrapper()
        {
            mTop = 0;
            mLeft = 0;
            mWidth = 0;
            mHeight = 0;
            mOriginalCollectionIndex = 0;
        }
 
        /// <summary>
        /// Position and size accessors. Each is a plain read and write of the backing field, with
        /// no range checks or unit conversion.
        /// </summary>
        internal double Top
        {
            get
            {
                return mTop;
            }
            set
            {
                mTop = value;
            }
        }

        internal double Left
        {
            get
            {
                return mLeft;
            }
            set
            {
                mLeft = value;
            }
        }

        internal double Width
        {
            get
            {
                return mWidth;
            }
            set
            {
                mWidth = value;
            }
        }

        internal double Height
        {
            get
            {
                return mHeight;
            }
            set
            {
                mHeight = value;
            }
        }

        internal double SheetWidth
        {
            get
            {
                return mSheetWidth;
            }
            set
            {
                mSheetWidth = value;
            }
        }

        internal double SheetHeight
        {
            get
            {
                return mSheetHeight;
            }
            set
            {
                mSheetHeight = value;
            }
        }

        /// <summary>
        /// Read-only. The index can only be set by a factory.
        /// </summary>
        internal int OriginalCollectionIndex
        {
            get
            {
                return mOriginalCollectionIndex;
            }
        }

        /// <summary>
        /// A shape counts as ordinary when ExcelWrapper.GetShapeHasText reports text. If that call
        /// throws, the shape is treated as having no text.
        /// </summary>
        internal static bool IsShapeOrdinaryType(Shape shape)
        {
            try
            {
                if( ExcelWrapper.GetShapeHasText( shape ) == true )
                {
                    return true;
                }
            }
            catch
            {
                return false; 
            }

            return false;  
        }

        /// <summary>
        /// WordArt is recognised by type alone, without any text check. An empty WordArt shape
        /// therefore still gets a ShapeWrapperWordArt from the factories.
        /// </summary>
        internal static bool IsWordArtType( Shape shape )
        {
            var type = shape.Type;
            var word = Microsoft.Office.Core.MsoShapeType.msoTextEffect;
            if( shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextEffect )
            {
                ExcelWrapper.Release(type);
                ExcelWrapper.Release(word);
                return true;
            }

            ExcelWrapper.Release(type);
            ExcelWrapper.Release(word);
            return false;
        }

        //auto shape
        internal static bool IsAutoShapeType(Shape shape)
        {
            var type = shape.Type;
            var auto = Microsoft.Office.Core.MsoShapeType.msoAutoShape;
            if( type == auto )
            {
                ExcelWrapper.Release(type);
                ExcelWrapper.Release(auto);
                if( ExcelWrapper.GetShapeHasText( shape ) == true )
                {
                    return true;
                }

                return false;
            }

            ExcelWrapper.Release(type);
            ExcelWrapper.Release(auto);
            return false;
        }

        /// <summary>
        /// Diagrams are recognised by type alone. Because this is the first test in every shape
        /// factory, a diagram is never checked for text.
        /// </summary>
        internal static bool IsDiagramShapeType(Shape shape)
        {
            var type = shape.Type;               
            var diag = Microsoft.Office.Core.MsoShapeType.msoDiagram;
            if( type == diag )
            {
                ExcelWrapper.Release(type);
                ExcelWrapper.Release(diag);
                return true;
            }

            ExcelWrapper.Release(type);
            ExcelWrapper.Release(diag);
            return false;
        }

        //text box --- shape wrapper
        internal static bool IsTextBoxShapeType( Shape shape)
        {
            var type = shape.Type;
            var text = Microsoft.Office.Core.MsoShapeType.msoTextBox;
            if (shape.Type == text )
            {
                ExcelWrapper.Release(type);
                ExcelWrapper.Release(text);
                if( ExcelWrapper.GetShapeHasText( shape ) == true )
                {
                    return true;
                }

                return false;
            }

            ExcelWrapper.Release(type);
            ExcelWrapper.Release(text);
            return false;
        }

        /// <summary>
        /// Shared gate for every form-control test below. The shape must be a form control and must
        /// carry text, so a textless control of any kind is rejected before its FormControlType is
        /// read.
        /// </summary>
        internal static bool IsFormControlShapeType( Shape shape )
        {
            var type = shape.Type;
            var form = Microsoft.Office.Core.MsoShapeType.msoFormControl;
            if( shape.Type == form )
            {
                ExcelWrapper.Release(type);
                ExcelWrapper.Release(form);
                if( ExcelWrapper.GetShapeHasText( shape ) == true )
                {
                    return true;
                }

                return false;
            }

            ExcelWrapper.Release(type);
            ExcelWrapper.Release(form);
            return false;
        }

        /// <summary>
        /// A text-carrying form control whose control type is a button. FormControlType is read
        /// only after the gate passes.
        /// </summary>
        internal static bool IsButtonControlShapeType( Shape shape )
        {
            if( IsFormControlShapeType( shape ) )
            {
                if( XlFormControl.xlButtonControl == shape.FormControlType )
                {
                    return true;
                }
                return false;
            }

            return false;
        }
        
        /// <summary>
        /// A text-carrying form control of check box type.
        /// </summary>
        internal static bool IsCheckBoxShapeType(Shape shape)
        {
            if( IsFormControlShapeType( shape ) )
            {
                if( XlFormControl.xlCheckBox == shape.FormControlType )
                {
                    return true;
                }
                return false;
            }

            return false;
        }
        
        /// <summary>
        /// A text-carrying form control of drop-down type.
        /// </summary>
        internal static bool IsDropDownShapeType( Shape shape )
        {
            if( IsFormControlShapeType( shape ) )
            {
                if( XlFormControl.xlDropDown == shape.FormControlType )
                {
                    return true;
                }
                return false;
            }

            return false;
        }
        
        /// <summary>
        /// A text-carrying form control of edit box type.
        /// </summary>
        internal static bool IsEditBoxShapeType( Shape shape )
        {
            if( IsFormControlShapeType( shape ) )
            {
                if( XlFormControl.xlEditBox == shape.FormControlType )
                {
                    return true;
                }
                return false;
            }

            return false;
        }
        
        /// <summary>
        /// A text-carrying form control of group box type.
        /// </summary>
        internal static bool IsGroupBoxShapeType( Shape shape )
        {
            if( IsFormControlShapeType( shape ) )
            {
                if( XlFormControl.xlGroupBox == shape.FormControlType )
                {
                    return true;
                }
                return false;
            }

            return false;
        }
        
        /// <summary>
        /// A text-carrying form control of label type.
        /// </summary>
        internal static bool IsLabelShapeType( Shape shape )
        {
            if( IsFormControlShapeType( shape ) )
            {
                if( XlFormControl.xlLabel == shape.FormControlType )
                {
                    return true;
                }
                return false;
            }

            return false;
        }
        
        /// <summary>
        /// A text-carrying form control of list box type.
        /// </summary>
        internal static bool IsListBoxShapeType( Shape shape )
        {
            if( IsFormControlShapeType( shape ) )
            {
                if( XlFormControl.xlListBox == shape.FormControlType )
                {
                    return true;
                }
                return false;
            }

            return false;
        }
        
        /// <summary>
        /// A text-carrying form control of option button type.
        /// </summary>
        internal static bool IsOptionButtonShapeType( Shape shape )
        {
            if( IsFormControlShapeType( shape ) )
            {
                if( XlFormControl.xlOptionButton == shape.FormControlType )
                {
                    return true;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// A text-carrying form control of scroll bar type. No factory in this class tests for it,
        /// so such controls fall through to the ordinary-shape fallback.
        /// </summary>
        internal static bool IsScrollbarShapeType( Shape shape )
        {
            if( IsFormControlShapeType( shape ) )
            {
                if( XlFormControl.xlScrollBar == shape.FormControlType )
                {
                    return true;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// A text-carrying form control of spinner type. Like scroll bars, it is not tested by the
        /// factories and falls through to the later checks.
        /// </summary>
        internal static bool IsSpinnerShapeType( Shape shape )
        {
            if( IsFormControlShapeType( shape ) )
            {
                if( XlFormControl.xlSpinner == shape.FormControlType )
                {
                    return true;
                }
                return false;
            }

            return false;
        }  
        
        /// <summary>
        /// Comment shapes qualify only when they carry text. This also means a hidden comment
        /// without text does not get the visibility exemption in the sheet-index factory.
        /// </summary>
        internal static bool IsCommentShapeType(Shape shape)
        {
            var type = shape.Type;
            var comm = Microsoft.Office.Core.MsoShapeType.msoComment;
            if( shape.Type == comm )
            {
                ExcelWrapper.Release(type);
                ExcelWrapper.Release(comm);
                if( ExcelWrapper.GetShapeHasText( shape ) == true )
                {
                    return true;
                }

                return false;
            }

            ExcelWrapper.Release(type);
            ExcelWrapper.Release(comm);
            return false;
        }

        /// <summary>
        /// Groups are recognised by type alone. Their member shapes are not examined here.
        /// </summary>
        internal static bool IsGroupType( Shape shape )
        {
            var type = shape.Type;
            var grou = Microsoft.Office.Core.MsoShapeType.msoGroup;
            if( shape.Type == grou )
            {
                ExcelWrapper.Release(grou);
                ExcelWrapper.Release(type);
                return true;
            }

            ExcelWrapper.Release(type);
            return false;
        }

        /// <summary>
        /// Embedded charts are recognised by type alone and become ShapeWrapperChart.
        /// </summary>
        internal static bool IsChartType( Shape shape )
        {
            var type = shape.Type;
            var chart = Microsoft.Office.Core.MsoShapeType.msoChart;
            if ( type == chart )
            {
                ExcelWrapper.Release(type);
                ExcelWrapper.Release(chart);
                return true;
            }

            ExcelWrapper.Release(type);
            return false;
        }

        /// <summary>
        /// A text-effect shape is empty when its TextEffect text is the empty string or cannot be
        /// read. Any other shape is empty when IsShapeOrdinaryType finds no text.
        /// </summary>
        internal static bool IsEmptyShape(Shape shape)
        {
            var type = shape.Type;
            var tab = shape.Type;
            tab = Microsoft.Office.Core.MsoShapeType.msoTextEffect;
            if( type == tab )
            {
                TextEffectFormat tef = null;
                try
                {
                    tef = shape.TextEffect;
                    if( "" == tef.Text )
                    {
                        ExcelWrapper.Release(tef);
                        return true;
                    }
                    ExcelWrapper.Release(tef);
                }
                catch
                {
                    ExcelWrapper.Release(tef);
                    return true;
                }

                return false;
            }

            ExcelWrapper.Release(type);
            ExcelWrapper.Release(tab);

            if( false == IsShapeOrdinaryType(shape))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A series is rejected when its name is empty, or when the name in double quotes does not
        /// appear in the series formula. Example: name Sales with formula =SERIES("Sales",...)
        /// contains "\"Sales\"" and is kept. A series whose name comes from a cell reference has a
        /// formula without the quoted name, so it is rejected. Any exception also rejects it.
        /// </summary>
        internal static bool IsEmptyShapeOrInvalidSeries(Series ss)
		{
			string seriesName;
            string queryStr;
            string seriesFormula;

			try
			{
				seriesName = ss.Name;
				queryStr = "\"" + seriesName + "\"";

				seriesFormula = ss.Formula;
				if( seriesName.Length == 0 )
				{
					return true;
				}

				if( seriesFormula.IndexOf(queryStr) == -1 )
				{
					return true;
				}

				return false;
			}
			catch
			{
				ExcelWrapper.Release(ss);
				return true;
			}
		}
 
        /// <summary>
        /// An axis title is empty when its Characters collection has a count of 0 or cannot be
        /// read. Type.Missing for start and length selects all characters.
        /// </summary>
        internal static bool IsEmptyShapeAxisTitle(AxisTitle at)
		{
            Characters chars = null;
            try
            {
                /* interop assembly */
                object o = Type.Missing;
                chars = at.get_Characters( o, o );
                if( chars.Count != 0 )
                {
                    return false;
                }

                return true;
            }
            catch
            {
                ExcelWrapper.Release( chars );
                return true;
            }
            finally
            {
                ExcelWrapper.Release( chars ); 
            }
		}

        /// <summary>
        /// The same test for chart titles: zero characters or a failure counts as empty. On failure
        /// the title itself is also passed to ExcelWrapper.Release.
        /// </summary>
        internal static bool IsEmptyShapeChartTitle(ChartTitle ct)
        {
            Characters chars = null;
            try
            {
                /* interop assembly */
                object o = Type.Missing;
                chars = ct.get_Characters( o, o );
                if( chars.Count != 0 )
                {
                    return false;
                }

                return true;
            }
            catch
            {
                ExcelWrapper.Release( chars ); 
                ExcelWrapper.Release( ct );
                return true;
            }
            finally
            {
                ExcelWrapper.Release( chars ); 
            }
        }

        /// <summary>
        /// Recognises table shapes by type. None of the factories in this class calls it.
        /// </summary>
        internal static bool IsShapeTableType(Shape shape)
        {
            var type = shape.Type;
            var tab = Microsoft.Office.Core.MsoShapeType.msoTable;
            if( type == tab )
            {
                ExcelWrapper.Release(type);
                ExcelWrapper.Release(tab);
                return true;
            }

            ExcelWrapper.Release(tab);
            ExcelWrapper.Release(type);
            return false;
        }

        /// <summary>
        /// Sends the text of mShape's text frame, with its formatting, to the output through the
        /// ShapeWrapperBase helpers. mShape must already be set, through SetShape or a live-shape
        /// factory. Any failure, including a null mShape, is rethrown as
        /// ServerApplicationConnectionException.
        /// </summary>
        internal void ProcessTextShape( IEvents output, ParserWriterSettings parserWriterSettings)
        {
            TextFrame tf = null;
            
            try
            {
                /* protected currently, locked = false */
                mShape.Locked = false;

                /* interop assembly */
                tf = mShape.TextFrame;
                string s;

                s = ShapeWrapperBase.GetTextFromShape(tf);
                ShapeWrapperBase.ProcessTextFormat( tf, output, s, parserWriterSettings);

                /* <interop assembly> */
            }
            catch( Exception ex )
            {
                ExcelWrapper.Release( tf );
                throw new ServerApplicationConnectionException(ex.Message, ex );
            }
            finally
            {
                ExcelWrapper.Release( tf );
            }
        }

        /// <summary>
        /// Passes a title whose formatting is not uniform to EFormattingWrapper.ReadFontText, which
        /// writes the formatted text to the output. On failure the axis title is released and the
        /// error is rethrown as ServerApplicationConnectionException.
        /// </summary>
        internal void ProcessMultiTextFormat( AxisTitle at,
                                                  IEvents output,
                                                  EFormattingWrapper eFormattingWrapper,
                                                  string str1)
        {
            try
            {
                /* Attrib & Read */
                EFormattingWrapper.ReadFontText( at, 
                                                 eFormattingWrapper,
                                                 str1,
                                                 output,
                                                 mParserWriterSettings );
            }
            catch( Exception ex )
            {
                ExcelWrapper.Release( at );
                throw new ServerApplicationConnectionException(ex.Message, ex );
            }
        }

        /// <summary>
        /// Builds formatting from the title's font and reduces it to its difference from the
        /// default formatting. When that formatting is valid, the whole text goes out under one
        /// formatting tag. Otherwise ReadFontText handles it. The font object is released on every
        /// path.
        /// </summary>
        internal void ProcessAxisTitle(IEvents output, AxisTitle at)
        {
            Font f = null;
            try
            {
                f = at.Font;
                EFormattingWrapper a = new EFormattingWrapper( f );
                if (a.IsValid == true)
                {
                    a = a.GetDeltaToDefaultFormatting();
                    ProcessSingleTextFormat(at, output, a, at.Text);
                }
                else
                {
                    a = a.GetDeltaToDefaultFormatting();
                    ProcessMultiTextFormat(at, output, a, at.Text);
                }
            }
            catch( Exception ex )
            {
                ExcelWrapper.Release( f );
                    throw new ServerApplicationConnectionException(ex.Message, ex );
            }
            finally
            {
                ExcelWrapper.Release( f );
            }
        }

        /// <summary>
        /// Writes a formatting start tag carrying the character-format attributes, then the text,
        /// then a matching end tag. Keeping this order keeps the start and end tags balanced in the
        /// output. Any failure is rethrown as ServerApplicationConnectionException.
        /// </summary>
        internal void ProcessSingleTextFormat( AxisTitle at,
                                                   IEvents output,
                                                   EFormattingWrapper eFormattingWrapper,
                                                   string str)
        {
            try
            {
                DocElement fst = DocElementExternal.CreateFormattingStartTag(eFormattingWrapper.GetCfAttributes());
                fst.SendOut(output);

                string s = "";
                try
                {
                    s = str;
                }
                catch
                {
                    s = "";
                }

                DocElementExternal.ProcessText(s, output);

                DocElement fet = DocElement.CreateFormattingEndTag();
                fet.SendOut(output);
            }
            catch( Exception ex )
            {
                throw new ServerApplicationConnectionException(ex.Message, ex );
            }
        }

        /// <summary>
        /// ChartTitle version of the single-format writer, with the same tag order. On failure the
        /// chart title is released before the error is rethrown.
        /// </summary>
        internal void ProcessSingleTextFormat(ChartTitle ct,
                                                   IEvents output,
                                                   EFormattingWrapper eFormattingWrapper,
                                                   string str)
        {
            try
            {
                DocElement fst = DocElementExternal.CreateFormattingStartTag(eFormattingWrapper.GetCfAttributes());
                fst.SendOut(output);

                string s = "";
                try
                {
                    s = str;
                }
                catch
                {
                    s = "";
                }

                DocElementExternal.ProcessText(s, output);

                DocElement fet = DocElement.CreateFormattingEndTag();
                fet.SendOut(output);
            }
            catch( Exception ex )
            {
                ExcelWrapper.Release( ct );
                throw new ServerApplicationConnectionException(ex.Message, ex );
            }
        }

        /// <summary>
        /// ChartTitle version of the non-uniform-format path. Unlike the AxisTitle version, it
        /// releases the chart title in finally, so the title is released even on success.
        /// </summary>
        internal void ProcessMultiTextFormat(ChartTitle ct,
                                                  IEvents output,
                                                  EFormattingWrapper eFormattingWrapper,
                                                  string str1)
        {
            try
            {
                EFormattingWrapper.ReadFontText( ct,
                                                 eFormattingWrapper,
                                                 str1,
                                                 output,
                                                 mParserWriterSettings );
            }
            catch( Exception ex )
            {
                ExcelWrapper.Release( ct );
                throw new ServerApplicationConnectionException(ex.Message, ex );
            }
            finally
            {
                ExcelWrapper.Release( ct );
            }
        }

        /// <summary>
        /// Returns the text between the first start tag and the last end tag of this wrapper's
        /// element type, then formats it with ShapeWrapperBase.FormatCFString. Example with tag
        /// name t: "x&lt;t&gt;Hello&lt;/t&gt;y" becomes "Hello" before formatting. Only a bare
        /// start tag without attributes matches. If none is found, an empty string is returned. If
        /// the end tag is missing, everything after the start tag is kept.
        /// </summary>
        internal string RemoveShapeTagByType(string str)
        {
            string tagName = EDocElement.ShapeType2Tag( mShapeType );
            string tagStart = "<" + tagName + ">";
            string tagEnd = "</" + tagName + ">";

            int pos;

            pos = str.IndexOf(tagStart);
            if( pos != -1 )
            {
                int tagL = tagStart.Length;
                str = str.Substring(pos + tagL, str.Length - pos - tagL);
            }
            else
            {
                return "";
            }

            pos = str.LastIndexOf(tagEnd);
            if( pos != -1 )
            {
                str = str.Substring(0, pos);
            }

            str = ShapeWrapperBase.FormatCFString( str );
            return str;
        }

        /// <summary>
        /// A cell counts as a formula cell when HasFormula casts to true. If the cast or the read
        /// throws, for example when the value is not a bool, the cell is treated as having no
        /// formula.
        /// </summary>
        internal static bool IsCellFormulaType(Range range)
        {
            try
            {
                if( (bool)range.HasFormula == true )
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }   
        }

        /// <summary>
        /// A cell counts as a hyperlink cell when its Hyperlinks collection exists and holds at
        /// least one entry. Any failure while reading it gives false.
        /// </summary>
        internal static bool IsCellHyperlinkType(Range range)
        {
            Hyperlinks hps = null;
            try
            {
                hps = range.Hyperlinks;
                if(( hps == null ) || ( hps.Count == 0 ))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                ExcelWrapper.Release( hps );
                return false;
            }
            finally
            {
                ExcelWrapper.Release( hps );
            }
        }

        /// <summary>
        /// Relies entirely on ExcelWrapper.GetCellHasText. Its result decides between
        /// ShapeWrapperCell and dropping the cell.
        /// </summary>
        internal static bool IsCellOrdinaryType(Range range)
        {
			if( ExcelWrapper.GetCellHasText(range) == true )
            {
                return true;
            }

            return false; 
        }

        /// <summary>
        /// A cell is empty when its displayed Text converts to the empty string.
        /// </summary>
        internal static bool IsEmptyCell(Range range)
        {
            if ( range.Text.ToString() == "" )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes every interop object the wrapper still holds to ExcelWrapper.Release and nulls
        /// each field. That includes the sheet object it was given, the live shape and the fetched
        /// cell. A second call finds all fields null and does nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
            if( mShape != null )
            {
                ExcelWrapper.Release( mShape );
                mShape = null;
            }

            if( mChartTitle != null )
            {
                ExcelWrapper.Release( mChartTitle );
                mChartTitle = null;
            }

            if( mXAxisTitle != null )
            {
                ExcelWrapper.Release( mXAxisTitle );
                mXAxisTitle = null;
            }

            if( mYAxisTitle != null )
            {
                ExcelWrapper.Release( mYAxisTitle );
                mYAxisTitle = null;
            }

            if( mZAxisTitle != null )
            {
                ExcelWrapper.Release( mZAxisTitle );
                mZAxisTitle = null;
            }

            if( mXSecondAxisTitle != null )
            {
                ExcelWrapper.Release( mXSecondAxisTitle );
                mXSecondAxisTitle = null;
            }

            if( mYSecondAxisTitle != null )
            {
                ExcelWrapper.Release( mYSecondAxisTitle );
                mYSecondAxisTitle = null;
            }

            if( mZSecondAxisTitle != null )
            {
                ExcelWrapper.Release( mZSecondAxisTitle );
                mZSecondAxisTitle = null;
            }

            if( mRange != null )
            {
                ExcelWrapper.Release( mRange );
                mRange = null;
            }

            if( mOriginalWorkSheet != null )
            {
                ExcelWrapper.Release( mOriginalWorkSheet );
                mOriginalWorkSheet = null;
            }

            if( mSeries != null )
            {
                ExcelWrapper.Release( mSeries );
                mSeries = null;
            }
        }

        /// <summary>
        /// Read-only view of the type that the subclass assigned.
        /// </summary>
        internal ShapeType ShapeType
        {
            get
            {
                return mShapeType;
            }
        }
    }
}
