using System;
using System.Runtime.InteropServices;
using Drarovex.Interop.Excel;

namespace Drarovex.Filters.PlugIns.Excel.Shared
{
    /// <summary>
    /// Looks up running servers and open documents in the system's running object table. Where
    /// the system has none (Mono has no COM), a file is never found, and the running Excel is the
    /// one that registered itself in the process (the stand-in).
    /// </summary>
    internal class RunningObjectTable
    {
        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(int reserved, out UCOMIRunningObjectTable runningObjectTable);

        [DllImport("ole32.dll")]
        private static extern int CreateBindCtx(int reserved, out UCOMIBindCtx bindCtx);

        private UCOMIBindCtx mBindCtx;

        /// <summary>The bind context the last look-up used; null when there was none.</summary>
        internal UCOMIBindCtx BindCtx
        {
            get { return mBindCtx; }
        }

        /// <summary>The moniker under which a document with this path is registered, or null.</summary>
        internal UCOMIMoniker GetMonikerFromROTForFile(string filePath)
        {
            try
            {
                UCOMIRunningObjectTable table;
                UCOMIEnumMoniker monikers;
                if (GetRunningObjectTable(0, out table) != 0 || CreateBindCtx(0, out mBindCtx) != 0)
                {
                    return null;
                }
                table.EnumRunning(out monikers);
                UCOMIMoniker[] moniker = new UCOMIMoniker[1];
                int fetched;
                while (monikers.Next(1, moniker, out fetched) == 0)
                {
                    string name;
                    moniker[0].GetDisplayName(mBindCtx, null, out name);
                    if (string.Compare(name, filePath, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return moniker[0];
                    }
                }
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException || e is NotImplementedException)
            {
                mBindCtx = null;
            }
            return null;
        }

        /// <summary>The running server with this ProgId, as Marshal.GetActiveObject finds it; null if none runs.</summary>
        internal static object GetActiveObject(string progId)
        {
            try
            {
                return Marshal.GetActiveObject(progId);
            }
            catch (NotImplementedException)
            {
                return progId == "Excel.Application" ? ApplicationClass.Running : null;
            }
        }
    }
}
