/*
 * Converts a grouped Excel shape in both directions by treating it as a container of child shape
 * wrappers held in a ShapeWrapperCollection. Forward conversion emits a group start tag, lets each
 * child send its own events, then emits the end tag. Backward conversion walks the children and
 * the tag document's shape elements side by side and gives each child its element. For the excelxp
 * version type the group is ungrouped first, the collection is built from the loose shapes under
 * the group's name, and the group is regrouped afterwards. Failures release COM references,
 * dispose the collection and are rewrapped as ServerApplicationConnectionException.
 */
using System;

using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    /// <summary>
    /// Class <c>ShapeWrapperGroup</c> serves as a wrapper for group CUSTOM
    /// shape. It is a subclass of <see
    /// cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper"> class.
    /// </summary>
    internal class ShapeWrapperGroup : ShapeWrapper
    {
        /// <summary>
        /// Constructor <c>ShapeWrapperGroup</c> creates an instance of group
        /// CUSTOM shape wrapper.
        /// </summary>
        internal ShapeWrapperGroup()
        {
            // Records the group type on the instance; the start and end tags emitted in this class
            // are built from ShapeType.group directly.
            mShapeType = ShapeType.group;
        }

        /// <summary>
        /// Method <c>DoForwardConversion</c> sends the out group CUSTOM shape.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoForwardConversion" ></seealso>
        internal override void DoForwardConversion(IEvents output)
        {
            // Runs before either branch reads mShape, which both paths take as the group to
            // convert.
            SetShape();

            // Excel XP groups take the ungroup and regroup path; every other version type builds
            // the child collection straight from the group shape.
            if (mExcelVersionType == ExcelVersionType.excelxp)
            {
                DoXPGroupForwardConversion(output, mShape);
                // The return keeps the XP case from also falling into the plain path, which would
                // convert the same group a second time.
                return;
            }
            
            DoGroupForwardConversion(output, mShape);
        }

        /// <summary>
        /// Method <c>DoGroupForwardConversion</c> processes group shape in
        /// forward conversion.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <param name="shape">group document shape after ungroup.</param>
        private void DoGroupForwardConversion(IEvents output, Interop.Excel.Shape shape)
        {
            // Declared outside the try so that the catch and finally blocks can dispose whatever
            // was created before a failure.
            ShapeWrapperCollection shapeWrapperCollection = null;

            try
            {
                // Builds the child wrappers from the group shape itself with the flag set to
                // false, the same call the diagram wrapper makes with true; the context
                // description and sheet size are handed down to the collection.
                shapeWrapperCollection = new ShapeWrapperCollection(mParserWriterSettings, shape, false, GetContextDescription(), SheetWidth, SheetHeight);

                // The overload disposes the collection in its own finally block, so the collection
                // is already disposed when control returns here and the finally below calls
                // Dispose on it again.
                DoGroupForwardConversion(shapeWrapperCollection, output, shape);
            }
            catch (Exception e)
            {
                // The group shape is released before rewrapping, and the new exception keeps the
                // original message and carries the original as its inner exception.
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
        /// Method <c>DoXPGroupForwardConversion</c> processes the specified
        /// group CUSTOM shape in forwarding conversion.
        /// </summary>
        /// <param name="output">IEvents object to send events to.</param>
        /// <param name="shape">group CUSTOM shape document menber.</param>
        private void DoXPGroupForwardConversion(IEvents output, Interop.Excel.Shape shape)
        {
            Interop.Excel.ShapeRange ungroupedShapes = null;
            Interop.Excel.Shape regroupedShape = null;
            ShapeWrapperCollection shapeWrapperCollection = null;

            try
            {
                // The name is read before Ungroup, while the group still exists as one shape, and
                // becomes the root name passed to the child collection.
                string rootShapeName = shape.Name;

                // Ungroup document group shape.
                ungroupedShapes = shape.Ungroup();

                // This constructor takes the ungrouped ShapeRange rather than a Shape, plus the
                // version type, so the children are gathered from the loose shapes instead of from
                // the group.
                shapeWrapperCollection = new ShapeWrapperCollection(mParserWriterSettings,
                                                                         ungroupedShapes,
                                                                         rootShapeName,
                                                                         mExcelVersionType,
                                                                         SheetWidth,
                                                                         SheetHeight);

                // Reuses the plain forward overload, so tags and nesting are identical; only the
                // way the collection was built differs.
                DoGroupForwardConversion(shapeWrapperCollection, output, shape);
                
                // Regroup document group shape.
                regroupedShape = ungroupedShapes.Regroup();
            }
            catch (Exception e)
            {
                // If any child throws, Regroup is never reached; this catch only releases the
                // references it holds and disposes the collection.
                ExcelWrapper.Release(shape);
                ExcelWrapper.Release(ungroupedShapes);
                ExcelWrapper.Release(regroupedShape);

                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();

                throw new Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                // On the success path Regroup has already run, so both the range and the new group
                // reference are released here.
                ExcelWrapper.Release(ungroupedShapes);
                ExcelWrapper.Release(regroupedShape);

                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
            }
        }

        /// <summary>
        /// Method <c>DoGroupForwardConversion</c> overloads the method that
        /// processes group shape in forwarding conversion.
        /// </summary>
        /// <param name="shapeWrapperCollection">collection of group wrapper.</param>
        /// <param name="output">IEvents object to send events to.</param>
        /// <param name="shape">group document shape after ungroup.</param>
        private void DoGroupForwardConversion(ShapeWrapperCollection shapeWrapperCollection, IEvents output, Interop.Excel.Shape shape)
        {
            try
            {
                // Count is read once and the loop walks indices 0 to valuesCount - 1, so the
                // children's events appear in collection order.
                int valuesCount = shapeWrapperCollection.Values.Count;
                int valuesIndex = 0;

                // An empty group emits nothing, not even an empty start and end pair; with three
                // children the stream is start tag, the three children's events, end tag.
                if (valuesCount > 0)
                {
                    DocElement docElement = EDocElements.EDocElement.CreateShapeStartTag(ShapeType.group);
                    docElement.SendOut(output);
                }
                
                while (valuesIndex < valuesCount)
                {
                    // Each child dispatches on its own type, so a nested group wrapper re-enters
                    // this class and emits its own start and end tags inside these.
                    ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(valuesIndex++);

                    // Do forward conversion for shape wrapper in shape.
                    shapeWrapper.DoForwardConversion(output);
                }

                if (valuesCount > 0)
                {
                    DocElement docElement = EDocElements.EDocElement.CreateShapeEndTag(ShapeType.group);
                    docElement.SendOut(output);
                }
            }
            catch (Exception e)
            {
                // Exceptions already wrapped by a child land here too, so one failure is wrapped
                // again at each nesting level it passes through.
                ExcelWrapper.Release(shape);

                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();

                throw new Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                // The caller holds the same collection reference and disposes it again in its own
                // finally.
                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();
            }
        }

        /// <summary>
        /// Method <c>DoGroupBackwardConversion</c> processes group shape in
        /// backward conversion.
        /// </summary>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the group shape element.</param>
        /// <param name="shape">group document shape in backword conversion.</param>
        private void DoGroupBackwardConversion(EDocElementCollection docElementCollection, Interop.Excel.Shape shape)
        {
            ShapeWrapperCollection shapeWrapperCollection = null;

            try
            {
                // Built from the group shape before it is ungrouped; the overload below ungroups
                // afterwards, the reverse of the order used on the XP path.
                shapeWrapperCollection = new ShapeWrapperCollection(mParserWriterSettings,
                                                                         shape,
                                                                         false,
                                                                         GetContextDescription(),
                                                                         SheetWidth,
                                                                         SheetHeight);

                DoGroupBackwardConversion(shapeWrapperCollection, docElementCollection, shape);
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
        /// Method <c>DoXPGroupBackwardConversion</c> processes group CUSTOM
        /// shape in backward conversion.
        /// </summary>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the group CUSTOM shape element.</param>
        /// <param name="shape">group CUSTOM document shape in word conversion
        /// from DRAROVEXTag.</param>
        private void DoXPGroupBackwardConversion(EDocElementCollection docElementCollection, Interop.Excel.Shape shape)
        {
            Interop.Excel.ShapeRange ungroupedShapes = null;
            Interop.Excel.Shape regroupedShape = null;
            ShapeWrapperCollection shapeWrapperCollection = null;

            try
            {
                // As on the forward XP path, the name is captured before the group is broken up.
                string rootShapeName = shape.Name;

                // Ungroup document group shape.
                ungroupedShapes = shape.Ungroup();

                shapeWrapperCollection = new ShapeWrapperCollection(mParserWriterSettings,
                                                                         ungroupedShapes,
                                                                         rootShapeName,
                                                                         mExcelVersionType,
                                                                         SheetWidth,
                                                                         SheetHeight);

                // This overload does no Ungroup or Regroup of its own, because the shape was
                // already ungrouped just above and is regrouped just below.
                DoXPGroupBackwardConversion(shapeWrapperCollection, docElementCollection, shape);
                
                // Regroup document group shape.
                regroupedShape = ungroupedShapes.Regroup();
            }
            catch (Exception e)
            {
                ExcelWrapper.Release(shape);
                ExcelWrapper.Release(regroupedShape);
                ExcelWrapper.Release(ungroupedShapes);

                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();

                throw new Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                if (shapeWrapperCollection != null)
                    shapeWrapperCollection.Dispose();

                ExcelWrapper.Release(regroupedShape);
                ExcelWrapper.Release(ungroupedShapes);
            }
        }

        /// <summary>
        /// Method <c>DoGroupBackwardConversion</c> overloads the method that
        /// processes group shape in backword conversion.
        /// </summary>
        /// <param name="shapeWrapperCollection">collection of group wrapper.</param>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the group shape element.</param>
        /// <param name="shape">group document shape in backword conversion.</param>
        private void DoGroupBackwardConversion(ShapeWrapperCollection shapeWrapperCollection, EDocElementCollection docElementCollection, Interop.Excel.Shape shape)
        {
            Interop.Excel.ShapeRange ungroupedShapes = null;
            Interop.Excel.Shape regroupedShape = null;

            try
            {
                // Ungroup document group shape.
                ungroupedShapes = shape.Ungroup();

                // Wrappers and the tag document's shape elements are consumed in lockstep, pairing
                // the n-th wrapper with the n-th element; the loop stops as soon as either side
                // runs out.
                int wrappersCount = shapeWrapperCollection.Values.Count;
                int wrapperIndex = 0;
                System.Collections.IEnumerator docElementCollectionEnumerator = docElementCollection.GetDocElementShapeEnumerator();
                // MoveNext is called once before the loop so that moveNextSucceeded tells whether
                // a current element exists before each pass.
                bool moveNextSucceeded = docElementCollectionEnumerator.MoveNext();
                while (wrapperIndex < wrappersCount && moveNextSucceeded != false)
                {
                    ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(wrapperIndex++);

                    // Each paired element goes through ExcelHelper.GetInternalCollection and the
                    // result is handed to the child's own DoBackwardConversion, which recurses for
                    // nested groups.
                    shapeWrapper.DoBackwardConversion(
                        ExcelHelper.GetInternalCollection((EDocElementCollection)docElementCollectionEnumerator.Current));
                    moveNextSucceeded = docElementCollectionEnumerator.MoveNext();
                }

                // Example: with three wrappers and two elements the loop runs twice, wrapperIndex
                // ends at 2, and the third wrapper is reported as missing from the tag document.
                if (wrapperIndex < wrappersCount)
                {
                    ShapeWrapper tempShapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(wrapperIndex);
                    throw new Filters.PlugIns.OfficeCore.Exceptions.DocumentStructureException(tempShapeWrapper.GetContextDescription() +
                                                       " from " + GetContextDescription() +
                                                       " from " + mSheetContextDescription +
                                                       " does not exist in DRAROVEXTag document.\r\n" +
                                                       "Please check if the structure of DRAROVEXTag document or the workbook was changed.");
                }

                // Example: with two wrappers and three elements the loop stops after two passes
                // with MoveNext still true, and the current, third element is reported as missing
                // from the sheet.
                if (moveNextSucceeded)
                {
                    // The message joins the element, group and sheet descriptions with " from ",
                    // naming the mismatch from the innermost level outward.
                    throw new Filters.PlugIns.OfficeCore.Exceptions.DocumentStructureException(((EDocElementCollection)docElementCollectionEnumerator.Current).GetContextDescription() +
                                                       " from " + GetContextDescription() +
                                                       " from " + mSheetContextDescription +
                                                       " does not exist in sheet.\r\n" + 
                                                       "Please check if the structure of DRAROVEXTag document or the workbook was changed.");
                }

                // Regroup runs only after every pair matched and converted; any exception above
                // skips it.
                regroupedShape = ungroupedShapes.Regroup();
            }
            catch (Exception e)
            {
                // The DocumentStructureException thrown above is caught here as well and rewrapped
                // as ServerApplicationConnectionException, keeping the structure message as its
                // text and the original as inner exception.
                ExcelWrapper.Release(shape);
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
        /// Method <c>DoXPGroupBackwardConversion</c> overloads the method
        /// that processes group CUSTOM shape in backward conversion.
        /// </summary>
        /// <param name="shapeWrapperCollection">collection of group wrapper.</param>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the group shape element.</param>
        /// <param name="shape">group CUSTOM document shape in word conversion from DRAROVEXTag.</param>
        private void DoXPGroupBackwardConversion(ShapeWrapperCollection shapeWrapperCollection, EDocElementCollection docElementCollection, Interop.Excel.Shape shape)
        {
            try
            {
                // Same lockstep pairing and mismatch checks as the plain overload, without the
                // Ungroup and Regroup that the caller performs around this call.
                int wrappersCount = shapeWrapperCollection.Values.Count;
                int wrapperIndex = 0;
                System.Collections.IEnumerator docElementCollectionEnumerator = docElementCollection.GetDocElementShapeEnumerator();
                bool moveNextSucceeded = docElementCollectionEnumerator.MoveNext();
                while (wrapperIndex < wrappersCount && moveNextSucceeded != false)
                {
                    ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(wrapperIndex++);

                    shapeWrapper.DoBackwardConversion(
                        ExcelHelper.GetInternalCollection((EDocElementCollection)docElementCollectionEnumerator.Current)
                    );

                    moveNextSucceeded = docElementCollectionEnumerator.MoveNext();
                }

                if (wrapperIndex < wrappersCount)
                {
                    ShapeWrapper tempShapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(wrapperIndex);
                    throw new Filters.PlugIns.OfficeCore.Exceptions.DocumentStructureException(tempShapeWrapper.GetContextDescription() +
                                                       " from " + GetContextDescription() +
                                                       " from " + mSheetContextDescription +
                                                       " does not exist in DRAROVEXTag document.\r\n" +
                                                       "Please check if the structure of DRAROVEXTag document or the workbook was changed.");
                }

                // A leftover element after all wrappers are used means the tag document holds more
                // shapes than the ungrouped range supplied.
                if (moveNextSucceeded)
                {
                    throw new Filters.PlugIns.OfficeCore.Exceptions.DocumentStructureException(((EDocElementCollection)docElementCollectionEnumerator.Current).GetContextDescription() +
                                                       " from " + GetContextDescription() +
                                                       " from " + mSheetContextDescription +
                                                       " does not exist in sheet.\r\n" + 
                                                       "Please check if the structure of DRAROVEXTag document or the workbook was changed.");
                }
            }
            catch (Exception e)
            {
                // Structure errors raised above are rewrapped here and then wrapped again by the
                // calling method's catch.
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
        /// Method <c>DoBackwardConversion</c> sets the group CUSTOM shape.
        /// </summary>
        /// <param name="docElementCollection">the outer docElementCollection
        /// for the group shape element.</param>
        /// <seealso cref="Drarovex.Filters.PlugIns.Excel.ExcelWrappers.ShapeWrapper.DoBackwardConversion" ></seealso>
        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            // Sets mShape before dispatch; both backward paths receive it as the group to write
            // into.
            SetShape();

            // The same version switch as in DoForwardConversion picks the XP path or the plain
            // path.
            if (mExcelVersionType == ExcelVersionType.excelxp)
            {
                DoXPGroupBackwardConversion(docElementCollection, mShape);
                return;
            }
            
            DoGroupBackwardConversion(docElementCollection, mShape);
        }
    }
}
