/*
 * Converts a check box shape the same way ShapeWrapperButtonControl converts a button, but with
 * checkbox tags. Forward conversion emits the shape's text between checkbox start and end tags.
 * Backward conversion writes formatted text into the shape's TextFrame.
 */
namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    #region Using Directives
    using Drarovex.Interop.FilterFrameworkComApi;

    #endregion

    internal class ShapeWrapperCheckBox : ShapeWrapper
    {
        internal ShapeWrapperCheckBox()
        {
            mShapeType = ShapeType.checkbox;
        }

        //Processes forward conversion
        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();
            // Shapes that fail IsShapeOrdinaryType are skipped, and no tags are emitted for them.
            if (!IsShapeOrdinaryType(mShape))
                return;

            Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.checkbox);
            de.SendOut(output);

            ProcessTextShape(output, mParserWriterSettings);

            de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.checkbox);
            de.SendOut(output);
        }

        //Processes backward conversion
        internal override void DoBackwardConversion(Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection)
        {
            // SetShape runs first so that mShape is current when its TextFrame is read.
            SetShape();

            Drarovex.Interop.Excel.TextFrame textFrame = null;
            try
            {
                textFrame = mShape.TextFrame;
                Drarovex.Filters.PlugIns.Excel.Shared.EFormattingWrapper.WriteFontText(textFrame, docElementCollection);
            }
            catch (System.Exception e)
            {
                // On failure, both mShape and the text frame are released before the error is
                // rethrown as ServerApplicationConnectionException. On success, only the text
                // frame is released, in the finally block.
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
