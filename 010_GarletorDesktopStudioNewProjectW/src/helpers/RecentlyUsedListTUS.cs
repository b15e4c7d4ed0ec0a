/*
 * Persists a recently used list of name and description pairs in UserSettings, under keys derived
 * from the keybase passed in. The count and each entry are stored separately, and every write path
 * ends with a save. Entries are read as a gap-free run from index zero.
 */
using System.IO;
using System.Collections.Generic;

using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.NewProjectWizard.helpers
{
    using RULItem = RecentlyUsedList.Item;
    
    internal class RecentlyUsedListTUS : RecentlyUsedList
    {
        public RecentlyUsedListTUS(string keybase)
        {
            _keybase = keybase;
        }

        /// <summary>
        /// Keys are joined to _keybase with Path.Combine, so the count lives at keybase/count and
        /// entry i at keybase/name-i and keybase/desc-i.
        /// </summary>
        static readonly string KEY_COUNT = "count";
        static readonly string KEY_NAMEKEY = "name-{0}";
        static readonly string KEY_DESCKEY = "desc-{0}";
        
        string _keybase;
        
        #region RecentlyUsedList Members
        
        /// <summary>
        /// Falls back to DEFAULT_COUNT when the setting is missing or does not parse as an integer.
        /// </summary>
        protected override int GetMaxItems()
        {
            object o = UserSettings.Get(Path.Combine(_keybase, KEY_COUNT));
            if (o == null)
                return DEFAULT_COUNT;
            try 
            {
                return int.Parse(o.ToString());
            }
            catch 
            {
                return DEFAULT_COUNT;
            }
        }

        protected override void SetMaxItems(int count)
        {
            UserSettings.Set(Path.Combine(_keybase, KEY_COUNT), count);
            UserSettings.Save();
        }

        protected override List<RULItem> GetElements()
        {
            List<RULItem> l = new List<RULItem>();
            // Reads indexes 0, 1, 2 and so on, stopping at MaxItems or at the first index missing
            // either its name or its description.
            for (int i = 0; i < MaxItems; i++)
            {
                string kn = Path.Combine(_keybase, string.Format(KEY_NAMEKEY, i));
                string kd = Path.Combine(_keybase, string.Format(KEY_DESCKEY, i));
                
                object vn = UserSettings.Get(kn);
                object vd = UserSettings.Get(kd);
                if (vn == null || vd == null)
                    break;
                
                l.Add(new RULItem(vn.ToString(), vd.ToString()));
            }
            return l;
        }

        protected override void SetElements(List<RULItem> items)
        {
            int index = 0;
            while (true)
            {
                string kn = Path.Combine(_keybase, string.Format(KEY_NAMEKEY, index));
                string kd = Path.Combine(_keybase, string.Format(KEY_DESCKEY, index));
                // Writes entries up to the smaller of items.Count and MaxItems, then deletes
                // leftovers until a name key is missing. For example, with 5 stored and 3 new, it
                // writes 0 to 2, removes 3 and 4, and stops at 5.
                if (index < items.Count && index < MaxItems)
                {
                    UserSettings.Set(kn, items[index].Name);
                    UserSettings.Set(kd, items[index].Description);
                }
                else
                {
                    if (UserSettings.Get(kn) == null)
                        break;
                    UserSettings.Remove(kn);
                    UserSettings.Remove(kd);
                }
                index++;
            }
            // A single save persists every set and remove made above.
            UserSettings.Save();
        }
        
        #endregion
    }
}
