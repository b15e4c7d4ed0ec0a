using System;
using System.Collections;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;

namespace Drarovex.Filters.PlugIns.OfficeCore
{
    using Shared;

    using Drarovex.Interop.FilterFrameworkComApi;


    /// <summary>
    /// Buffers incoming document elements and folds nested formatting start tags into one merged
    /// start tag once mLayerCount levels are open. Empty start/end pairs are removed before the
    /// buffer is sent on to mOutput.
    /// </summary>
    public abstract class FormattingBase : TransparentComponent
    {
        #region constants

        /// <summary>
        /// Synonym for defining how many document elements will be cached, at most.
        /// Since we only need to enqueue so many elements so as to sum up the properties that we want to map,
        /// it is not very memory-consuming.
        /// </summary>
        protected const int MAX_ELEMENTS = 50;

        #endregion

        #region attributes

        /// <summary>
        /// This Stack is a synopsis of all the *formatting wrappers* that are collected in
        /// <see cref="mDocElementBuffer" />.
        /// </summary>
        protected Stack mFormattingStack;

        /// <summary>Main buffer for text, tags and information as they are input.</summary>
        protected DocElementBuffer mDocElementBuffer;

        /// <summary>
        /// Determines how many FormattingWrappers a merged tag can have. This depends on whether the MixupTagMerger
        /// or the FormattingTagMerger is used.
        /// </summary>
        protected int mLayerCount;

        /// <summary>Sets mLayerCount. Called during initialisation.</summary>
        protected abstract void SetLayerCount();

        #endregion

        #region overrides

        #region initialisation

        /// <summary>Initialisation, buffer setup and such.</summary>
        /// <param name="Lcid">Locale id - default language codes</param>
        /// <param name="Settings">The export options, depending on the output of the questionnaire and the user changes.</param>
        /// <param name="ScanInfo">More file information, normally null.</param>
        /// <param name="Input">The input component that is chained before the current transparent component.</param>
        /// <param name="Ouptut">The output component that is chained after the current transparent component.</param>
        /// <returns>Own output component, to be chained before following transparent component ("copy").</returns>
        protected override IEvents IFilterComponentInitialise(int Lcid, string Settings, string ScanInfo, IInput Input, IEvents Ouptut)
        {
            // The stack is popped on every formatting end, so its depth follows the nesting in the
            // input. The initial capacity is only a starting size, not a limit.
            mFormattingStack = new Stack(10);     // Also rather low because it has another size limit through processing

            mDocElementBuffer = new DocElementBuffer(MAX_ELEMENTS);
            // Both handlers must be attached before any element is enqueued, since the buffer
            // calls them while elements are added and flushed.
            mDocElementBuffer.OnProcess += new DocElementBuffer.OnProcessDelegate(mDocElementBuffer_OnProcess);
            mDocElementBuffer.OnDequeue += new DocElementBuffer.OnDequeueDelegate(mDocElementBuffer_OnDequeue);

            // Sets mLayerCount. This determines how many FormattingWrappers a merged tag can have.
            // The FormattingTagMerger allows 2.
            SetLayerCount();

            // SetLayerCount runs first, because mLayerCount must be set before the first tag
            // arrives.
            return base.IFilterComponentInitialise(Lcid, Settings, ScanInfo, Input, Ouptut);
        }

        #endregion

        protected override void IEventsEndOfInput()
        {
            // Flush whatever is still there.
            mDocElementBuffer.Process();
            // Process runs first so the last empty formatting pairs are removed before everything
            // left in the buffer is sent out.
            mDocElementBuffer.DequeueAll();
            // EndOfInput is passed on only after the buffer is empty, so no element follows it.
            mOutput.EndOfInput();
        }

        /// <summary>
        /// Handler for custom information. Enqueues them for sending to the next component.
        /// </summary>
        /// <param name="Info">The information provided by the input component.</param>
        protected override void IEventsCustomInfo(CustomInfoProperties Info)
        {
            mDocElementBuffer.Enqueue(Info);
        }

        /// <summary>
        /// Handler for normal text. Enqueues them for sending to the next component.
        /// </summary>
        /// <param name="textProperties">The text provided by the input component.</param>
        protected override void IEventsText(TextProperties textProperties)
        {
            mDocElementBuffer.Enqueue(textProperties);
        }

        /// <summary>
        /// Handler for tags from the input component.
        /// They are checked for formatting and if they are formatting tags processed.
        /// Other tags are enqueued for sending to the next component.
        /// </summary>
        /// <param name="tagProperties">The tag provided by the input component.</param>
        protected override void IEventsTag(TagProperties tagProperties)
        {
            DocElement docElement = new DocElement(tagProperties);

            // Only formatting start and end tags change the stack. Every other tag passes through
            // the buffer unchanged, in order.
            if (docElement.IsFormattingStart())
            {
                ProcessFormattingStart(docElement);
            }
            else if(docElement.IsFormattingEnd())
            {
                ProcessFormattingEnd(docElement);
            }
            else
            {
                mDocElementBuffer.Enqueue(docElement);
            }
        }
        #endregion

        #region helper Methods

        /// <summary>
        /// Called every time a formatting start tag is encountered.
        /// It parses the attributes and puts the resulting FormattingWrapper on the stack.
        /// </summary>
        /// <param name="docElement">A <see cref="DocElement" />, should be a formatting start.</param>
        protected void ProcessFormattingStart(DocElement docElement)
        {
            // The wrapper is built from the tag's own attributes. The merged tag that is enqueued
            // may differ once layers are combined.
            FormattingWrapper fw = new FormattingWrapper(docElement.TagProperties.TagContent);

            // Push regardless of layer count, because it will be continually popped as well.
            mFormattingStack.Push(fw);

            // With mLayerCount 2, this happens from the second open level on. Below that, the tag
            // is enqueued as it came.
            if (mFormattingStack.Count > mLayerCount - 1)
            {
                // Need the count only in the beginning, after that we don't change the stack without adding a closing tag.
                if (mFormattingStack.Count > mLayerCount)
                {
                    // At one level beyond mLayerCount, the previously emitted merged start is
                    // closed before the new merged start is opened. This keeps the output nesting
                    // at mLayerCount levels.
                    AddFormattingEndingTag();
                }

                fw = GetFormattingSumFromUpToTop();
            }

            // Wrapper is on the stack now, so enqueue the tag it represents, too
            mDocElementBuffer.Enqueue(DocElement.CreateFormattingStartTag(fw));
        }

        /// <summary>
        /// Called every time a formatting end tag (i.e. no attributes) is encountered.
        /// It pops the last FormattingWrapper from the stack, and if necessary puts a new one back on.
        /// </summary>
        protected void ProcessFormattingEnd(DocElement docElement)
        {
            // Even if there were too many formatting wrappers in the stack already and no tags were added on top,
            // we still have to enqueue the formatting end after processing it, since the mechanism for empty
            // formatting pairs relies on a start followed by an end.
            mDocElementBuffer.Enqueue(docElement);  // send out the formatting end

            // A stray end tag with an empty stack is still enqueued, but nothing is popped.
            if (mFormattingStack.Count != 0)
            {
                mFormattingStack.Pop();
            }

            // If the levels still open remain at or above mLayerCount, a merged start is reopened
            // for them. The end enqueued above closed the previous merged tag.
            if (mFormattingStack.Count > mLayerCount - 1)
            {
                FormattingWrapper fw = GetFormattingSumFromUpToTop();

                mDocElementBuffer.Enqueue(DocElement.CreateFormattingStartTag(fw));
            }

        }

        /// <summary>
        /// Work out the combination of the most recent formatting
        /// tags that have ben encountered - it is a layered thing,
        /// so use a sort of sceme similar to Cascading Style Sheets.
        /// </summary>
        /// <returns>The added-up/merged formatting's tag <see cref="FormattingWrapper" />.</returns>
        private FormattingWrapper GetFormattingSumFromUpToTop()
        {
            // Returns null when fewer than mLayerCount wrappers are stacked. Callers in this class
            // call it only when Count is at least mLayerCount.
            if (mFormattingStack.Count < mLayerCount)
            {
                // Not enough to sum up yet.
                return null;
            }

            // Need an array to get at items other than the top item
			object[] fmStack = mFormattingStack.ToArray();

			// The first element processed will be the last object on the stack,
			// after which the preceding objects will be used to overwrite the tag contents.
            FormattingWrapper sumFw = (FormattingWrapper)fmStack[fmStack.Length - mLayerCount];    

            // Make a clone so that we can update the values. We do not want to change the original tags!
            sumFw = (sumFw).Clone();

            // The loop walks toward the top of the stack, so inner formatting wins over outer
            // formatting, as in a cascade.
            for (int i = fmStack.Length - mLayerCount - 1; i >= 0; i--)
            {
                // Updates sumFw to contain its old contents plus the formatting of the current element.
                // Every processed element overwrites the ones lower in the stack.
                sumFw = sumFw.GetOverwritedByFormatting((FormattingWrapper)fmStack[i]);
            }

            return sumFw;
        }

        #endregion

        #region base helper methods


        /// <summary>
        /// Internal method to add the end tag.
        /// </summary>
        protected void AddFormattingEndingTag()
        {
            mDocElementBuffer.Enqueue(DocElement.CreateFormattingEndTag());
        }

        #endregion

        #region event handlers for mDocElementBuffer

        #region OnProcess
        /// <summary>
        /// Called when the mDocElementBuffer request a processing.
        /// Can be repeated again and again.
        /// </summary>
        /// <param name="docElementCollection">The <see cref="DocElementCollection" /> which requests a processing</param>
        /// <param name="maximumDocElement">Maximally how many elements stay in the collection,
        /// regardless of whether they will be dequeued before the next call to this method.</param>
        void mDocElementBuffer_OnProcess(DocElementCollection docElementCollection, int maximumDocElement)
        {
            // Remove pairs until no more empty formatting tag pairs are found.
            while (RemoveEmptyFormattingTagsPair(docElementCollection));
        }


        #endregion

        #region OnDequeue
        /// <param name="docElement">A <see cref="DocElement" /> which <see cref="DocElementBuffer" /> indicates to send out.</param>
        private void mDocElementBuffer_OnDequeue(DocElement docElement)
        {
            docElement.SendOut(mOutput);
        }
        #endregion

        #endregion
        /// <summary>
        /// Remove empty pairs of formatting tags, i.e. start tags directly followed by ending tags.
        /// </summary>
        /// <param name="docElementCollection"></param>
        /// <returns></returns>
        protected bool RemoveEmptyFormattingTagsPair(DocElementCollection docElementCollection)
        {
            for (int c = 0; c < docElementCollection.Count; c++)
            {
                if (docElementCollection[c].IsFormattingStart())
                {
                    // startIndex keeps the start tag's index while c advances past elements that
                    // do not count as content.
                    int startIndex = c;
                    bool removeIt = false;

                    c++;
                    for (; c < docElementCollection.Count; c++)
                    {
                        // Custom info and standalone paragraph-break tags between a start and an
                        // end do not make the pair non-empty. They stay in place when the pair is
                        // removed.
                        if (!docElementCollection[c].IsCustomInfo()
                           && !docElementCollection[c].IsParagraphBreakStandaloneTag())
                        {
                            // in case of empty formatting tags pair
                            if (docElementCollection[c].IsFormattingEnd())
                            {
                                removeIt = true;
                            }

                            break;
                        }
                    }

                    if (removeIt)
                    {
                        // The higher index is removed first so that startIndex still points at the
                        // start tag.
                        docElementCollection.RemoveAt(c);
                        docElementCollection.RemoveAt(startIndex);

                        return true;
                    }

                    // Step back so the outer loop also checks the element that stopped the inner scan.
                    c--;
                }
            }

            return false;
        }
    }
}
