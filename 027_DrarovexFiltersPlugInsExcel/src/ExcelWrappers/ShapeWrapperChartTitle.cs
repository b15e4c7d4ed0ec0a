/*
 * Converts a chart title. Forward conversion emits title tags around the title's text and font
 * formatting. Backward conversion writes formatted text from a doc element collection into the
 * title. Neither direction calls SetShape or SetCell; both work on mChartTitle as it is already
 * set on the wrapper.
 */
namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    #region Using Directives

    using Drarovex.Interop.Excel;
    using Drarovex.Interop.FilterFrameworkComApi;
    using Drarovex.Filters.PlugIns.Excel.Shared;
    #endregion

    internal class ShapeWrapperChartTitle : ShapeWrapper
    {
        internal ShapeWrapperChartTitle()
        {
            mShapeType = ShapeType.title;
        }

        internal override void DoForwardConversion(IEvents output)
        {
            Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.title);
            de.SendOut(output);

            ProcessChartTitle(output);

            de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.title);
            de.SendOut(output);
        }

        /// <summary>
        /// Reports whether the title text contains a carriage return or a line feed; for example,
        /// "A\rB" and "A\nB" both give true. If reading Text throws, the text counts as empty and
        /// the result is false.
        /// </summary>
        internal static bool HasParagraph(ChartTitle tf)
        {
            string strText = null;
            try
            {
                strText = tf.Text;
            }
            catch
            {
                strText = "";
            }
            string strEnter = "\r";
            if (strText.IndexOf(strEnter) != -1) return true;
            else
            {
                strEnter = "\n";
                if (strText.IndexOf(strEnter) != -1) return true;
            }

            return false;
        }

        private void ProcessChartTitle(IEvents output)
        {
            Drarovex.Interop.Excel.Font fm = null;

            try
            {
                fm = mChartTitle.Font;
                EFormattingWrapper fmWrapper = new EFormattingWrapper(fm);
                // IsValid chooses between ProcessSingleTextFormat and ProcessMultiTextFormat. In
                // both branches the wrapper is first reduced to its delta from the default
                // formatting.
                if (fmWrapper.IsValid)
                {
                    //control if it is run,paragraph or both
                    fmWrapper = fmWrapper.GetDeltaToDefaultFormatting();
                    ProcessSingleTextFormat(mChartTitle, output, fmWrapper, mChartTitle.Text);

                }
                else
                {
                    fmWrapper = fmWrapper.GetDeltaToDefaultFormatting();
                    ProcessMultiTextFormat(mChartTitle, output, fmWrapper, mChartTitle.Text);
                }
            }
            catch (System.Exception e)
            {
                // fm is released on both paths, and the error is rethrown as
                // ServerApplicationConnectionException.
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(fm);
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(fm);
            }
        }

        /// <summary>
        /// Writes formatted text into iLen characters of the title, starting at iStart. textf is
        /// passed to Release in finally on every path, so callers should not use it afterwards.
        /// chars is fetched, but WriteFontText is given textf with the same start and length.
        /// </summary>
        internal static void BackWardTextFormat(ChartTitle textf, Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection, int iStart, int iLen)
        {
            Drarovex.Interop.Excel.Characters chars = null;

            try
            {
                chars = textf.get_Characters(iStart, iLen);
                EFormattingWrapper.WriteFontText(textf, docElementCollection, iStart, iLen);
            }
            catch (System.Exception e)
            {
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(textf);
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(chars);
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(chars);
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(textf);
            }
        }

        //Processes backward conversion
        internal override void DoBackwardConversion(Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection)
        {
            // There is no try block here, so interop exceptions reach the caller unwrapped.
            EFormattingWrapper.WriteFontText(mChartTitle, docElementCollection);
        }
    }
}
