/*
 * Keeps a most-recently-used list of named items and leaves its storage to subclasses through four
 * abstract get and set methods. The limit and the items are loaded lazily on first use, cached,
 * and written back through SetElements after each change made by Use or Remove. Use moves an item
 * to the front, replacing any entry with the same Name, and trims the list to MaxItems. Items
 * hands out the cached list itself, so edits made through it are persisted only by the next Use or
 * Remove.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Studio.NewProjectWizard.helpers
{
    public abstract class RecentlyUsedList : IDisposable
    {
        protected static readonly int DEFAULT_COUNT = 4;

        public class Item
        {
            private string _name;
            private string _desc;

            public Item(string name)
            {
                _name = name;
                // Without a description, the name is used as the description.
                _desc = name;
            }

            public Item(string name, string description)
            {
                _name = name;
                _desc = description;
            }

            public string Name
            {
                get
                {
                    return _name;
                }
            }

            public string Description
            {
                get
                {
                    return _desc;
                }
            }
        }

        // to detect redundant calls
	    private bool _disposed;

        // Maximum number of recently used elements (ex.: MRU)
        private int _maxitems;
        
        // Elements loaded form a persistent storage - Cached
	    private List<Item> _items;

        public RecentlyUsedList()
        {
            _disposed = false;
            _maxitems = -1;     // Marked for load
            _items = null;      // Marked for load
        }

        ~RecentlyUsedList()
        {
            Dispose(false);
        }

        /// <summary>
        /// Only records that disposal happened; no resources are released, and repeated calls do
        /// nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _disposed = true;
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        protected abstract int GetMaxItems();

        protected abstract void SetMaxItems(int items);

        protected abstract List<Item> GetElements();

        protected abstract void SetElements(List<Item> items);        

        public int MaxItems
        {
            get
            {
                // -1 is the not-loaded marker, so the limit is fetched from storage once and then
                // cached.
                if (_maxitems == -1)
                    _maxitems = GetMaxItems();

                return _maxitems;
            }
            set
            {
                // The new limit is stored, then the cached list is written back unchanged, and as
                // null if Items was never loaded. The list is not trimmed here, only by the next
                // Use.
                SetMaxItems(value);
                SetElements(_items);            

                _maxitems = value;
            }
        }

        public ICollection<Item> Items
        {
            get
            {
                if (_items == null)
                    _items = GetElements();

                return _items;
            }
        }

        public void Use(string name)
        {
            Use(new Item(name));
        }

        public void Use(string name, string description)
        {
            Use(new Item(name, description));
        }

        public void Use(Item item)
        {
            if (_items == null)
                _items = GetElements();

            // Names match by ordinal string equality, and only the first match is removed; the new
            // item, with its own description, then takes the front.
            for (int i = 0; i < _items.Count; i++)
                if (_items[i].Name == item.Name)
                {
                    _items.RemoveAt(i);
                    break;
                }

            _items.Insert(0, item);

            // Example: with MaxItems 4 and A, B, C, D cached, Use of C gives C, A, B, D. Use of E
            // then gives E, C, A, B, D, and the range from index 4 is cut, leaving E, C, A, B.
            if (_items.Count > MaxItems)
                _items.RemoveRange(MaxItems, (_items.Count - MaxItems));

            SetElements(_items);
        }

        public void Remove(int index)
        {
            if ( _items == null )
                _items = GetElements();

            // An index outside the list throws from RemoveAt before anything is persisted.
            _items.RemoveAt(index);
            SetElements(_items);
        }

        public void Remove(string name)
        {
            if ( _items == null )
                _items = GetElements();

            // Only the first item with that name is removed; if none matches, nothing is written
            // to storage.
            for (int i = 0; i < _items.Count; i++)
                if (_items[i].Name == name)
                {
                    Remove(i);
                    break;
                }
        }

        public void Remove(Item item)
        {
            // Matching is by Name only, so a different Item instance with the same name removes
            // the cached one.
            Remove(item.Name);
        }
    }
}
