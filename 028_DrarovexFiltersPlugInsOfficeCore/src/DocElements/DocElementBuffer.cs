/*
 * A first-in, first-out buffer of DocElements backed by a DocElementCollection. Each Enqueue
 * appends an element, then decides whether to raise OnProcess over the whole collection, and then
 * whether to remove one element from the front. Query handlers, when attached, make both decisions
 * through a ref flag. Without handlers, the decisions follow the maximum-size rule, which only the
 * sized constructor enables. Removed elements are passed to OnDequeue, or simply discarded when
 * nothing is attached.
 */
using System;
using System.Diagnostics;

namespace Drarovex.Filters.PlugIns.OfficeCore.DocElements {
    /// <summary>
    /// Buffer in which docelements are appended/enqueued.
    /// </summary>
    public class DocElementBuffer {
        /// <summary>
        /// The handler receives the flag already set to false and must set it to true to allow the
        /// action.
        /// </summary>
        public delegate void OnQueryDelegate(DocElementCollection docElementCollection, int maximumDocElement, ref bool proceed);
        public delegate void OnProcessDelegate(DocElementCollection docElementCollection, int maximumDocElement);
        public delegate void OnDequeueDelegate(DocElement docElement);

        #region Public methods.
        /// <summary>
        /// Auto mode is off, so without query handlers, enqueuing never triggers processing or
        /// dequeuing.
        /// </summary>
        public DocElementBuffer() {
            mMaximumDocElement = 0;
            mDocElementCollection = new DocElementCollection();
            mAutoProcessOnMax = false;
        }
        /// <summary>
        /// With a maximum of 3, adding the third element raises OnProcess over all three and then
        /// dequeues the first, which leaves 2. The count therefore settles at one below the
        /// maximum. A maximum of 0 triggers processing and dequeuing on every Enqueue.
        /// </summary>
        public DocElementBuffer(int maximumDocElement) {
            mMaximumDocElement = maximumDocElement;
            mDocElementCollection = new DocElementCollection();
            mAutoProcessOnMax = true;
        }
        public event OnQueryDelegate OnProcessQuery;
        public event OnQueryDelegate OnDequeueQuery;
        public event OnProcessDelegate OnProcess;
        public event OnDequeueDelegate OnDequeue;
        public void Enqueue(DocElement docElement) {
            // Processing runs before dequeuing, so OnProcess still sees the element that is about
            // to be removed.
            mDocElementCollection.Add(docElement);
            CheckIfProcessDocElement();
            CheckIfDequeueDocElement();
        }
        public void Enqueue(Drarovex.Interop.FilterFrameworkComApi.TextProperties textProperties) {
            mDocElementCollection.Add(textProperties);
            CheckIfProcessDocElement();
            CheckIfDequeueDocElement();
        }
        public void Enqueue(Drarovex.Interop.FilterFrameworkComApi.TagProperties tagProperties) {
            mDocElementCollection.Add(tagProperties);
            CheckIfProcessDocElement();
            CheckIfDequeueDocElement();
        }
        public void Enqueue(Drarovex.Interop.FilterFrameworkComApi.CustomInfoProperties customInfoProperties) {
            mDocElementCollection.Add(customInfoProperties);
            CheckIfProcessDocElement();
            CheckIfDequeueDocElement();
        }
        /// <summary>
        /// The front element is removed even when OnDequeue has no handler, and the method returns
        /// false only when the buffer is empty.
        /// </summary>
        public bool Dequeue() {
            if (mDocElementCollection.Count > 0) {
                DocElement item = mDocElementCollection[0];
                mDocElementCollection.RemoveAt(0);

                if (OnDequeue != null) {
                    OnDequeue(item);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// With a handler attached, every element reaches OnDequeue in order; without one, the
        /// elements are dropped in a single Clear.
        /// </summary>
        public void DequeueAll() {
            if (OnDequeue != null) {
                while (Dequeue()) ;
            }
            else {
                mDocElementCollection.Clear();
            }
        }
        /// <summary>
        /// Runs OnProcess on demand regardless of size or auto mode.
        /// </summary>
        public void Process() {
            if (OnProcess != null) {
                OnProcess(mDocElementCollection, mMaximumDocElement);
            }
        }
        public DocElementCollection DocElementCollection {
            get {
                return mDocElementCollection;
            }
        }
        #endregion

        #region Private methods.
        private void CheckIfProcessDocElement() {
            bool shouldProcess = false;

            // An attached query handler replaces the size rule completely, even in auto mode.
            if (OnProcessQuery != null) {
                OnProcessQuery(mDocElementCollection, mMaximumDocElement, ref shouldProcess);
            }
            else if (mAutoProcessOnMax && (mDocElementCollection.Count >= mMaximumDocElement)) {
                shouldProcess = true;
            }

            if (shouldProcess) {
                if (this.OnProcess != null) {
                    OnProcess(mDocElementCollection, mMaximumDocElement);
                }
            }
        }
        private void CheckIfDequeueDocElement() {
            bool needDequeue = false;

            if (OnDequeueQuery != null) {
                OnDequeueQuery(mDocElementCollection, mMaximumDocElement, ref needDequeue);
            }
            else if (mAutoProcessOnMax && mDocElementCollection.Count >= mMaximumDocElement) {
                needDequeue = true;
            }
            // At most one element is removed per Enqueue.
            if (needDequeue) {
                Dequeue();
            }
        }
        #endregion

        #region Private member variables
        /// <summary>
        /// Define the maximum docelements this buffer can hold.
        /// </summary>
        private int mMaximumDocElement;
        /// <summary>
        /// Collection - where docelements are held.
        /// </summary>
        private DocElementCollection mDocElementCollection;
        /// <summary>
        /// If true, when the mMaximumDocElement has reached, we will process automatically.
        /// </summary>
        private bool mAutoProcessOnMax;
        #endregion
    }
}
