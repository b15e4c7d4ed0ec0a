namespace Drarovex.Filters.PlugIns.Excel.InternalSettings
{
    /// <summary>
    /// The settings the parser and the writer read. Each starts as Default, which means "not set
    /// by the filter definition"; ChangeDefaultsToValuesForMacroHandling replaces every Default
    /// by a real value once the Excel version and the file's macros are known, because the
    /// sorting and processing switches act on real values only.
    /// </summary>
    internal class ParserWriterSettings
    {
        internal CellsAndShapesOnWorksheetOrder CellsAndShapesOnWorksheetOrder { get; set; }
        internal CharacterFormattingProcessing CharacterFormattingProcessing { get; set; }
        internal CommentProcessing CommentProcessing { get; set; }
        internal FileWithMacroProcessing FileWithMacroProcessing { get; set; }
        internal HiddenContentProcessing HiddenContentProcessing { get; set; }
        internal ShapesInChartShapeOrder ShapesInChartShapeOrder { get; set; }
        internal ShapesInChartSheetOrder ShapesInChartSheetOrder { get; set; }
        internal ShapesInDiagramOrder ShapesInDiagramOrder { get; set; }
        internal ShapesInGroupOrder ShapesInGroupOrder { get; set; }
        internal SheetsInWorkbookOrder SheetsInWorkbookOrder { get; set; }

        /// <summary>
        /// Replaces each Default: text is read row by row and sheet by sheet in workbook order,
        /// with character formatting and comments, skipping hidden content. A file with macros is
        /// opened with its macros disabled where Excel can do that (version 10 and later) and is
        /// refused otherwise.
        /// </summary>
        internal void ChangeDefaultsToValuesForMacroHandling(int excelVersion, bool hasMacros)
        {
            if (FileWithMacroProcessing == FileWithMacroProcessing.Default)
            {
                if (excelVersion >= 10)
                {
                    FileWithMacroProcessing = FileWithMacroProcessing.DisableMacroInOpenedFile;
                }
                else
                {
                    FileWithMacroProcessing = hasMacros ? FileWithMacroProcessing.Off : FileWithMacroProcessing.On;
                }
            }
            if (CellsAndShapesOnWorksheetOrder == CellsAndShapesOnWorksheetOrder.Default)
            {
                CellsAndShapesOnWorksheetOrder = CellsAndShapesOnWorksheetOrder.TopLeftBottomRightByRow;
            }
            if (CharacterFormattingProcessing == CharacterFormattingProcessing.Default)
            {
                CharacterFormattingProcessing = CharacterFormattingProcessing.On;
            }
            if (CommentProcessing == CommentProcessing.Default)
            {
                CommentProcessing = CommentProcessing.On;
            }
            if (HiddenContentProcessing == HiddenContentProcessing.Default)
            {
                HiddenContentProcessing = HiddenContentProcessing.Off;
            }
            if (ShapesInChartShapeOrder == ShapesInChartShapeOrder.Default)
            {
                ShapesInChartShapeOrder = ShapesInChartShapeOrder.TopLeftBottomRightByRow;
            }
            if (ShapesInChartSheetOrder == ShapesInChartSheetOrder.Default)
            {
                ShapesInChartSheetOrder = ShapesInChartSheetOrder.TopLeftBottomRightByRow;
            }
            if (ShapesInDiagramOrder == ShapesInDiagramOrder.Default)
            {
                ShapesInDiagramOrder = ShapesInDiagramOrder.Original;
            }
            if (ShapesInGroupOrder == ShapesInGroupOrder.Default)
            {
                ShapesInGroupOrder = ShapesInGroupOrder.TopLeftBottomRightByRow;
            }
            if (SheetsInWorkbookOrder == SheetsInWorkbookOrder.Default)
            {
                SheetsInWorkbookOrder = SheetsInWorkbookOrder.ByIndex;
            }
        }
    }
}
