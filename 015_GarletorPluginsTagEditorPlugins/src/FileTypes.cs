/*
 * Wraps each project file-type entry in a FilterInformation, keeps the results in one list, and
 * exposes add, remove, clear, count, enumeration and a 1-based indexer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Garletor.ProjectApi;
using Garletor.Interop.ConfigurablePlugins;

namespace Garletor.Plugins.TagEditorPlugins
{
    public class FileTypes : Garletor.Interop.ConfigurablePlugins.FileTypes, IFileTypes, IEnumerable
    {
        private List<IFilterInformation> _list;

        public FileTypes()
        {
            _list = new List<IFilterInformation>();
        }

        public FileTypes(IEnumerable<IFileTypeInformation> filters)
            : this()
        {
            foreach (IFileTypeInformation info in filters)
            {
                this.Add(new FilterInformation(info));
            }
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IFileTypes Members

        public void Add(IFilterInformation item)
        {
            _list.Add(item);
        }

        public void Remove(IFilterInformation item)
        {
            // Drops the first entry that matches by Equals; for FilterInformation entries that
            // means the same FilterType.
            _list.Remove(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public IFilterInformation this[object o]
        {
            get
            {
                // Index is 1-based: a boxed 1 returns _list[0]; a non-Int32 key fails the cast,
                // and 0 throws out of range.
                return _list[(Int32)o - 1];
            }
        }

        public new int Count
        {
            get
            {
                return _list.Count;
            }
        }

        #endregion
    }
}
