using System;
using System.Threading;

namespace Drarovex.Filters.PlugIns.Excel.Shared
{
    /// <summary>
    /// A lock shared by all processes of the machine, by name: only one filter at a time drives
    /// the Excel server application.
    /// </summary>
    internal class SharedResource
    {
        private readonly Mutex mMutex;

        internal SharedResource(string name)
        {
            mMutex = new Mutex(false, "Drarovex.Filters.PlugIns.Excel." + name);
        }

        internal void WaitForResource()
        {
            try
            {
                mMutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // The holder ended without releasing; the lock is now ours.
            }
        }

        internal void ReleaseResource()
        {
            try
            {
                mMutex.ReleaseMutex();
            }
            catch (ApplicationException)
            {
                // Not held by this thread.
            }
        }
    }
}
