/*
 * Converts an Excel button shape between the sheet and the tagged event stream. Forward conversion
 * wraps the shape's text and formatting in button start and end tags. Backward conversion writes
 * formatted text from a doc element collection back into the shape's text frame. Both directions
 * call SetShape first, so mShape is set before anything reads it.
 */
namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    #region Using Directives

    using Drarovex.Interop.FilterFrameworkComApi;

    #endregion
    internal class ShapeWrapperButtonControl : ShapeWrapper
    {
        //Constructors
        internal ShapeWrapperButtonControl()
        {
            mShapeType = ShapeType.button;
        }

        //Processes forward conversion
        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();
            // Shapes that fail IsShapeOrdinaryType produce no output at all, not even empty button
            // tags.
            if (!IsShapeOrdinaryType(mShape))
                return;

            Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.button);
            de.SendOut(output);

            ProcessTextShape(output, this.mParserWriterSettings);

            de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.button);
            de.SendOut(output);
        }

        //Processes backward conversion
        internal override void DoBackwardConversion(Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection)
        {
            SetShape();

            Drarovex.Interop.Excel.TextFrame textFrame = null;
            try
            {
                textFrame = mShape.TextFrame;
                Drarovex.Filters.PlugIns.Excel.Shared.EFormattingWrapper.WriteFontText(textFrame, docElementCollection);
            }
            catch (System.Exception e)
            {
                // On failure mShape is released as well as the text frame, and the error is
                // rethrown as ServerApplicationConnectionException with the original as its inner
                // exception.
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(mShape);
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(textFrame);
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(textFrame);
            }

        }
    }
}
