using System;

using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    /// <summary>
    /// Class <c>ShapeWrapperDiagram</c> serves as a wrapper for diagram
    /// shape. It is a subclass of <see
    /// cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper" ></see> class.
    /// </summary>
    internal class ShapeWrapperDiagram : ShapeWrapper
    {
        /// <summary>
        /// Constructor <c>ShapeWrapperDiagram</c> creates an instance of
        /// diagram shape wrapper.
        /// </summary>
        internal ShapeWrapperDiagram()
        {
            // The shape type set here is the tag name used for this shape's start and end tags.
            mShapeType = ShapeType.diagram;
        }

        /// <summary>
        /// Method <c>DoForwardConversion</c> sends the out diagram shape.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoForwardConversion" ></seealso>
        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();
            // The child wrappers are built from the diagram shape itself, with no ungrouping,
            // because this pass only reads the shapes.
            DoDiagramShapeForwardConversion(output, mShape);
        }

        /// <summary>
        /// Method <c>DoDiagramShapeForwardConversion</c> processes diagram
        /// shape in forward conversion.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <param name="shape">diagram shape document menber.</param>
        private void DoDiagramShapeForwardConversion(IEvents output, Interop.Excel.Shape shape)
        {
            ShapeWrapperCollection shapeWrapperCollection = null;

            try
            {
                // The true argument marks the collection as built for a diagram, while group
                // shapes pass false, so the same constructor serves both kinds of shape.
                shapeWrapperCollection = new ShapeWrapperCollection(mParserWriterSettings, shape, true, GetContextDescription(), SheetWidth, SheetHeight);

                DoDiagramShapeForwardConversion(shapeWrapperCollection, output);
            }
            catch (Exception e)
            {
                ExcelWrapper.Release(shape);

                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();

                throw new Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
            }
        }

        /// <summary>
        /// Method <c>DoDiagramShapeForwardConversion</c> overloads the method
        /// that processes diagram shape in forward conversion.
        /// </summary>
        /// <param name="shapeWrapperCollection">collection of diagram shape wrappers.</param>
        /// <param name="output">IEvents object to send events to.</param>
        private void DoDiagramShapeForwardConversion(ShapeWrapperCollection shapeWrapperCollection, IEvents output)
        {
            // An empty diagram emits no tags at all, so the backward pass must not expect an
            // element for it.
            int valuesCount = shapeWrapperCollection.Values.Count;
            int valuesIndex = 0;

            if (valuesCount > 0)
            {
                DocElement docElement = EDocElements.EDocElement.CreateShapeStartTag(ShapeType.diagram);
                docElement.SendOut(output);
            }
            
            // The children are emitted in collection index order, and the backward pass pairs them
            // with tagged elements by that same position.
            while (valuesIndex < valuesCount)
            {
                ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(valuesIndex++);
                shapeWrapper.DoForwardConversion(output);
            }

            if (valuesCount > 0)
            {
                DocElement docElement = EDocElements.EDocElement.CreateShapeEndTag(ShapeType.diagram);
                docElement.SendOut(output);
            }
        }

        /// <summary>
        /// Method <c>DoDiagramShapeBackwardConversion</c> processes diagram
        ///  in as backward conversion.
        /// </summary>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the diagram shape element.</param>
        /// <param name="shape">diagram shape document menber.</param>
        private void DoDiagramShapeBackwardConversion(EDocElementCollection docElementCollection, Interop.Excel.Shape shape)
        {
            ShapeWrapperCollection shapeWrapperCollection = null;

            try
            {
                // The collection must be built the same way as in the forward pass, or the child
                // order would no longer line up with the tagged elements.
                shapeWrapperCollection = new ShapeWrapperCollection(mParserWriterSettings, shape, true, GetContextDescription(), SheetWidth, SheetHeight);

                DoDiagramShapeBackwardConversion(shapeWrapperCollection, docElementCollection, shape);

            }
            catch (Exception e)
            {
                ExcelWrapper.Release(shape);

                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();

                throw new Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
            }
        }

        /// <summary>
        /// Method <c>DoDiagramShapeBackwardConversion</c> overloads the method
        /// that processes diagram shape in backward conversion.
        /// </summary>
        /// <param name="shapeWrapperCollection">collection of diagram shape wrappers.</param>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the diagram shape element.</param>
        /// <param name="shape">diagram shape document menber.</param>
        private void DoDiagramShapeBackwardConversion(ShapeWrapperCollection shapeWrapperCollection, EDocElementCollection docElementCollection, Interop.Excel.Shape shape)
        {
            Interop.Excel.ShapeRange ungroupedShapes = null;
            Interop.Excel.Shape regroupedShape = null;

            try
            {
                // The shape is ungrouped before writing so each child can be edited, and it is
                // regrouped only after every child has been written and both counts have been
                // checked.
                ungroupedShapes = shape.Ungroup();

                int wrappersCount = shapeWrapperCollection.Values.Count;
                int wrapperIndex = 0;
                System.Collections.IEnumerator docElementCollectionEnumerator = docElementCollection.GetDocElementShapeEnumerator();
                bool moveNextSucceeded = docElementCollectionEnumerator.MoveNext();
                // Wrappers and tagged elements are paired strictly by position. For example, 3
                // wrappers and 3 elements pair as 0-0, 1-1 and 2-2, and a difference at any
                // position writes the text to the wrong child.
                while (wrapperIndex < wrappersCount && moveNextSucceeded != false)
                {
                    ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(wrapperIndex++);

                    shapeWrapper.DoBackwardConversion(
                        ExcelHelper.GetInternalCollection((EDocElementCollection)docElementCollectionEnumerator.Current)
                    );
                    moveNextSucceeded = docElementCollectionEnumerator.MoveNext();
                }

                // More wrappers than tagged elements means the sheet has a shape that the tagged
                // document lacks.
                if (wrapperIndex < wrappersCount)
                {
                    ShapeWrapper tempShapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(wrapperIndex);
                    throw new PlugIns.OfficeCore.Exceptions.DocumentStructureException(tempShapeWrapper.GetContextDescription() +
                                                         " from " + GetContextDescription() +
                                                         " from " + mSheetContextDescription +
                                                         " does not exist in DRAROVEXTag document.\r\n" + 
                                                         "Please check if the structure of DRAROVEXTag document or the workbook was changed.");
                }

                // If the enumerator still holds an element, the tagged document has more shapes
                // than the sheet.
                if (moveNextSucceeded)
                {
                    throw new PlugIns.OfficeCore.Exceptions.DocumentStructureException(((EDocElementCollection)docElementCollectionEnumerator.Current).GetContextDescription() +
                                                         " from " + GetContextDescription() +
                                                         " from " + mSheetContextDescription +
                                                         " does not exist in sheet.\r\n" +
                                                         "Please check if the structure of DRAROVEXTag document or the workbook was changed.");
                }

                // Regroup is reached only on success, so if an exception is thrown the shapes stay
                // ungrouped.
                regroupedShape = ungroupedShapes.Regroup();
            }
            catch (Exception e)
            {
                ExcelWrapper.Release(mShape);
                ExcelWrapper.Release(ungroupedShapes);
                ExcelWrapper.Release(regroupedShape);

                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();

                throw new Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                ExcelWrapper.Release(ungroupedShapes);
                ExcelWrapper.Release(regroupedShape);

                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
            }
        }

        /// <summary>
        /// Method <c>DoBackwardConversion</c> sets the diagram shape.
        /// </summary>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the diagram shape element.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoBackwardConversion" ></seealso>
        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            SetShape();
            // The diagram shape is processed as a single unit, with no version check, unlike group
            // shapes.
            DoDiagramShapeBackwardConversion(docElementCollection, mShape);
        }
    }
}
