/*
 * Converts an embedded chart shape by building a ShapeWrapperCollection over the chart's parts and
 * handing the work to each child wrapper. Forward conversion emits chartshape tags around the
 * children's output. Backward conversion pairs the child wrappers with shape elements from the doc
 * element collection, in order, and fails if the two counts differ. Surface chart types are
 * switched to xl3DArea while the collection is built and used, then set back. The collection is
 * disposed in finally blocks, and errors are rethrown as ServerApplicationConnectionException.
 */
namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    #region Using Directives
    using Drarovex.Interop.Excel;
    using Drarovex.Interop.FilterFrameworkComApi;

    #endregion

    internal class ShapeWrapperChart : ShapeWrapper
    {
        internal ShapeWrapperChart()
        {
            mShapeType = ShapeType.chartshape;
        }

        //Processes forward conversion
        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();
            DoChartForwardConversion(output, mShape);
        }


        private void DoChartForwardConversion(Drarovex.Interop.FilterFrameworkComApi.IEvents output, Shape shape)
        {
            ShapeWrapperCollection shapeWrapperCollection = null;
            object obj = null;
            Drarovex.Interop.Excel.Chart chart = null;
            // Records whether the chart type was switched, so that only a switched chart is set
            // back to chartType.
            bool bChangedChartType = false;
            Drarovex.Interop.Excel.XlChartType chartType = XlChartType.xl3DArea;
            try
            {
                obj = shape.DrawingObject;
                // DrawingObject is cast to ChartObject. If the drawing object is not a
                // ChartObject, the cast throws InvalidCastException, which the catch wraps.
                chart = ((ChartObject)obj).Chart;
                chartType = chart.ChartType;

                // All four surface variants are handled the same way; any other chart type is left
                // as it is.
                if (chartType == XlChartType.xlSurface || chartType == XlChartType.xlSurfaceTopView ||
                    chartType == XlChartType.xlSurfaceTopViewWireframe || chartType == XlChartType.xlSurfaceWireframe)
                {
                    bChangedChartType = true;
                    // The switch happens before the ShapeWrapperCollection is built, so the
                    // children are gathered from the chart while it has the temporary type.
                    chart.ChartType = XlChartType.xl3DArea;
                }

                shapeWrapperCollection = new ShapeWrapperCollection(mParserWriterSettings, chart, GetContextDescription(), this.SheetWidth, this.SheetHeight);
                // With an empty collection nothing is emitted, not even the chartshape tags.
                if (shapeWrapperCollection.Count > 0)
                    this.DoChartForwardConversion(shapeWrapperCollection, output);

                // Restores the surface type after the children have been processed.
                if (bChangedChartType)
                    chart.ChartType = chartType;

                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(obj);
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(chart);
            }
            catch (System.Exception e)
            {
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(shape);
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(obj);
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(chart);
                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
            }
        }

        /// <summary>
        /// Processes the children in index order, 0 to Count-1. Each child writes its own tags
        /// between the chartshape start and end tags.
        /// </summary>
        private void DoChartForwardConversion(ShapeWrapperCollection shapeWrapperCollection, IEvents output)
        {
            Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.chartshape);
            de.SendOut(output);

            int iCount = shapeWrapperCollection.Values.Count;
            int i = 0;
            // The count is fixed before the loop, and child wrappers are fetched with GetByIndex
            // rather than enumerated.
            while (i < iCount)
            {
                ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(i++);
                shapeWrapper.DoForwardConversion(output);
            }

            de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.chartshape);
            de.SendOut(output);
        }

        private void DoChartBackwardConversion(Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection, Shape shape)
        {
            object obj = null;
            Drarovex.Interop.Excel.Chart chart = null;
            bool bChangedChartType = false;
            Drarovex.Interop.Excel.XlChartType chartType = XlChartType.xl3DArea;
            ShapeWrapperCollection shapeWrapperCollection = null;

            try
            {
                obj = shape.DrawingObject;
                chart = ((ChartObject)obj).Chart;
                chartType = chart.ChartType;

                if (chartType == XlChartType.xlSurface || chartType == XlChartType.xlSurfaceTopView ||
                    chartType == XlChartType.xlSurfaceTopViewWireframe || chartType == XlChartType.xlSurfaceWireframe)
                {
                    bChangedChartType = true;
                    chart.ChartType = XlChartType.xl3DArea;
                }

                // Unlike forward conversion, the collection is used even when it is empty; the
                // helper then reports any leftover shape elements as a structure error.
                shapeWrapperCollection = new ShapeWrapperCollection(mParserWriterSettings, chart, GetContextDescription(), this.SheetWidth, this.SheetHeight);
                DoChartBackwardConversion(shapeWrapperCollection, docElementCollection);

                if (bChangedChartType)
                    chart.ChartType = chartType;

                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(obj);
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(chart);
            }
            catch (System.Exception e)
            {
                // Here the surface type is restored even on failure. Any error from that attempt
                // is ignored, so the original exception is the one rethrown.
                if (bChangedChartType && chart != null)
                {
                    try { chart.ChartType = chartType; }
                    catch (System.Exception) { }
                }
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(shape);
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(obj);
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(chart);
                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
            }
        }

        /// <summary>
        /// Walks the wrappers and the shape elements in step. With 3 wrappers and 2 elements, the
        /// loop stops at i = 2 and the first check throws for wrapper 2. With 3 wrappers and 4
        /// elements, the loop stops at i = 3 while an element remains, and the second check throws
        /// for that element.
        /// </summary>
        private void DoChartBackwardConversion(ShapeWrapperCollection shapeWrapperCollection, Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection)
        {
            try
            {
                int iCount = shapeWrapperCollection.Values.Count;
                int i = 0;

                System.Collections.IEnumerator shapeEnumerator = docElementCollection.GetDocElementShapeEnumerator();
                bool bMoveNextShapeElement = shapeEnumerator.MoveNext();
                while (i < iCount && bMoveNextShapeElement != false)
                {
                    ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(i++);
                    // Each element collection is reduced with ExcelHelper.GetInternalCollection
                    // before the child wrapper receives it.
                    shapeWrapper.DoBackwardConversion(ExcelHelper.GetInternalCollection((Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection)shapeEnumerator.Current));
                    bMoveNextShapeElement = shapeEnumerator.MoveNext();
                }

                if (i < iCount)
                {
                    ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(i);
                    // The DocumentStructureException thrown here is caught below and rethrown
                    // inside a ServerApplicationConnectionException, keeping its message.
                    throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.DocumentStructureException(shapeWrapper.GetContextDescription() + " from " + GetContextDescription() + " from " + mSheetContextDescription + " does not exist in DRAROVEXTag document.\r\nPlease check if the structure of DRAROVEXTag document or the workbook was changed.");
                }
                
                if (bMoveNextShapeElement)
                {
                    // Names only the first surplus element, even if more remain.
                    throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.DocumentStructureException(((Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection)shapeEnumerator.Current).GetContextDescription() + " from " + GetContextDescription() + " from " + mSheetContextDescription + " does not exist in sheet.\r\nPlease check if the structure of DRAROVEXTag document or the workbook was changed.");
                }
            }
            catch (System.Exception e)
            {
                Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ExcelWrapper.Release(mShape);
                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
            }
        }

        //Processes backward conversion
        internal override void DoBackwardConversion(Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection)
        {
            // SetShape must run before mShape is handed to the helper.
            SetShape();
            DoChartBackwardConversion(docElementCollection, mShape);
        }
    }
}
