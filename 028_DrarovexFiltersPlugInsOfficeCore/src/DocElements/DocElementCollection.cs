/*
 * A typed list of DocElements built on CollectionBase. The Add overloads wrap raw framework
 * payloads in new DocElements and return the element that was appended. The indexer is lenient
 * about range, while Insert passes its index straight to the underlying list.
 */
using System.Collections;

namespace Drarovex.Filters.PlugIns.OfficeCore.DocElements {
    public class DocElementCollection : System.Collections.CollectionBase {

        public DocElement Add(DocElement docElement) {
            List.Add(docElement);
            return docElement;
        }

        public DocElement Add(Drarovex.Interop.FilterFrameworkComApi.TextProperties textProperties) {
            DocElement docElement = new DocElement(textProperties);
            List.Add(docElement);
            return docElement;
        }

        public DocElement Add(Drarovex.Interop.FilterFrameworkComApi.TagProperties tagProperties) {
            DocElement docElement = new DocElement(tagProperties);
            List.Add(docElement);
            return docElement;
        }

        public DocElement Add(Drarovex.Interop.FilterFrameworkComApi.CustomInfoProperties customInfoProperties) {
            DocElement docElement = new DocElement(customInfoProperties);
            List.Add(docElement);
            return docElement;
        }

        public DocElement this[int index] {
            get {
                // An out-of-range index returns null instead of throwing, and an out-of-range set
                // is silently ignored.
                if (index >= 0 && index < Count) {
                    return (DocElement)List[index];
                }
                return null;
            }
            set {
                if (index >= 0 && index < Count) {
                    List[index] = value;
                }
            }
        }

        /// <summary>
        /// Scans in order and returns the first formatting start tag, or null when there is none.
        /// </summary>
        public DocElement GetFirstFormattingTag() {
            for (int i = 0; i < this.Count; i++) {
                if (this[i].IsFormattingStart()) {
                    return this[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Unlike the indexer, this goes straight to the underlying list, so an index outside
        /// 0..Count throws ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int index, DocElement docElement) {
            List.Insert(index, docElement);
        }
    }
}
