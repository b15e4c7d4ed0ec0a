/*
 * Converts a single worksheet cell. Forward conversion emits the cell's text and font formatting
 * between cell tags. Backward conversion writes formatted text from a doc element collection into
 * the cell range. SetCell is called first in both directions so that mRange refers to the cell.
 */
namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    #region Using Directives
    using Drarovex.Interop.FilterFrameworkComApi;

    using Drarovex.Filters.PlugIns.Excel.InternalSettings;
    #endregion

    internal class ShapeWrapperCell : ShapeWrapper
    {
        internal ShapeWrapperCell()
        {
            mShapeType = ShapeType.cell;
        }

        //Processes forward conversion
        internal override void DoForwardConversion(IEvents output)
        {
            SetCell();
            // Cells that fail IsCellOrdinaryType are skipped, and no tags are emitted for them.
            if (!IsCellOrdinaryType(mRange))
                return;

            Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.cell);
            de.SendOut(output);

            ProcessTextCell(output, this.mParserWriterSettings);

            de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.cell);
            de.SendOut(output);
        }

        private void ProcessTextCell(IEvents output, ParserWriterSettings parserWriterSettings)
        {
            string stext = "";
            Drarovex.Interop.Excel.Font fm = null;

            try
            {
                fm = mRange.Font;
                Drarovex.Filters.PlugIns.Excel.Shared.EFormattingWrapper fmWrapper = new Filters.PlugIns.Excel.Shared.EFormattingWrapper(fm);
                // The Font object is released right after the wrapper is built, so GetTextFromCell
                // and ProcessTextFormat work only with fmWrapper and mRange.
                ExcelWrapper.Release(fm);
                stext = GetTextFromCell(mRange);
                ProcessTextFormat(mRange, output, fmWrapper, stext, parserWriterSettings);
            }
            catch (System.Exception e)
            {
                // Any failure is rethrown as ServerApplicationConnectionException, with the
                // original exception kept as its inner exception.
                if (fm != null)
                    ExcelWrapper.Release(fm);
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
        }

        //Processes backward conversion
        internal override void DoBackwardConversion(Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection)
        {
            SetCell();
            // Unlike the shape wrappers, this write has no try block, so interop exceptions reach
            // the caller unwrapped.
            Drarovex.Filters.PlugIns.Excel.Shared.EFormattingWrapper.WriteFontText(mRange, docElementCollection);
        }

    }
}
