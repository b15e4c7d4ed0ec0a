/*
 * Keeps a recently used list of name and description pairs as string values under a registry key
 * in the current user hive. The constructor opens that key for writing, or creates it, and the
 * overrides read and write a "count" value plus numbered "name-N" and "desc-N" values. Dispose
 * releases the key before the base class disposes.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Studio.NewProjectWizard.helpers
{
    internal class RecentlyUsedListReg : RecentlyUsedList
    {
        public RecentlyUsedListReg(string key)
        {
            // The key is opened writable because SetMaxItems and SetElements write to it;
            // CreateSubKey runs only when the key does not exist yet.
            _key = Registry.CurrentUser.OpenSubKey(key, true);
            if (_key == null)
            {
                _key = Registry.CurrentUser.CreateSubKey(key);
            }
            if (_key == null)
            {
                throw new Exception();
            }
            _disposed = false;
        }

        ~RecentlyUsedListReg()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// The finalizer passes false, so the key is not touched there; _disposed makes repeated
        /// calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                _key.Dispose();
            }
            _disposed = true;
        }

        public override void Dispose()
        {
            Dispose(true);
            base.Dispose();
        }

        protected override int GetMaxItems()
        {
            // A missing value, a value that is not a string, or text Int32.Parse rejects all fall
            // back to DEFAULT_COUNT.
            string s = _key.GetValue(KEY_COUNT) as string;
            if (s == null)
            {
                return (RecentlyUsedList.DEFAULT_COUNT);
            }

            try
            {
                return (Int32.Parse(s));
            }
            catch
            {
                return (RecentlyUsedList.DEFAULT_COUNT);
            }
        }

        protected override void SetMaxItems(int items)
        {
            _key.SetValue(KEY_COUNT, items.ToString(), RegistryValueKind.String);
        }

        protected override List<Item> GetElements()
        {
            List<Item> list = new List<Item>();

            // Reading stops at the first index where either value is missing, so a gap hides every
            // later entry: stored indices 0, 1 and 3 yield two items.
            for (int i = 0; i < MaxItems; ++i)
            {
                string nameKey = String.Format(KEY_NAMEKEY, i);
                string descKey = String.Format(KEY_DESCKEY, i);

                object name = _key.GetValue(nameKey);
                object desc = _key.GetValue(descKey);

                if ((name == null) || (desc == null))
                {
                    break;
                }

                list.Add(new Item(name.ToString(), desc.ToString()));
            }

            return (list);
        }

        protected override void SetElements(List<Item> items)
        {
            // Items are written at indices 0 to Count-1, then leftover pairs are deleted until an
            // index has no name; three stored items replaced by one deletes indices 1 and 2.
            for (int i = 0; ; ++i)
            {
                string nameKey = String.Format(KEY_NAMEKEY, i);
                string descKey = String.Format(KEY_DESCKEY, i);

                if (i < items.Count)
                {
                    _key.SetValue(nameKey, items[i].Name, RegistryValueKind.String);
                    _key.SetValue(descKey, items[i].Description, RegistryValueKind.String);
                }
                else
                {
                    if (_key.GetValue(nameKey) == null)
                    {
                        break;
                    }
                    _key.DeleteValue(nameKey);
                    _key.DeleteValue(descKey);
                }
            }
        }

        private RegistryKey _key;
        private bool _disposed;

        private static readonly string KEY_COUNT = "count";
        private static readonly string KEY_NAMEKEY = "name-{0}";
        private static readonly string KEY_DESCKEY = "desc-{0}";
    }
}
