using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace AudioRendererChanger
{
    /// <summary>
    /// Finds the DirectShow graph that MediaPortal's player registered in the Running Object Table
    /// </summary>
    class DSGraphGrabber
    {
        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(int reserved, out IRunningObjectTable rot);

        [DllImport("ole32.dll")]
        private static extern int CreateBindCtx(int reserved, out IBindCtx bindCtx);

        /// <summary>
        /// Returns the running filter graph, or null where there is none or the table can't be read
        /// </summary>
        public static object ConnectToRemoteGraph()
        {
            IRunningObjectTable rot = null;
            IBindCtx bindCtx = null;
            IEnumMoniker monikers = null;
            IMoniker[] moniker = new IMoniker[1];
            try
            {
                // On either failure null is returned, and the finally block releases whatever was
                // obtained.
                if (GetRunningObjectTable(0, out rot) != 0 || CreateBindCtx(0, out bindCtx) != 0)
                {
                    return null;
                }
                rot.EnumRunning(out monikers);
                // Next returns 0 only when it fetched a moniker; any other value ends the loop.
                while (monikers.Next(1, moniker, IntPtr.Zero) == 0)
                {
                    string name;
                    moniker[0].GetDisplayName(bindCtx, null, out name);
                    // The first graph in the table's order is returned, even when several are
                    // registered.
                    if (name.StartsWith("!FilterGraph"))
                    {
                        object graph;
                        rot.GetObject(moniker[0], out graph);
                        // The moniker is released here; the graph's reference goes to the caller.
                        Marshal.ReleaseComObject(moniker[0]);
                        return graph;
                    }
                    // Released before the next fetch reuses the array slot.
                    Marshal.ReleaseComObject(moniker[0]);
                }
            }
            catch (Exception) // No Running Object Table: ole32 exists only on Windows
            {
            }
            finally
            {
                if (monikers != null) Marshal.ReleaseComObject(monikers);
                if (bindCtx != null) Marshal.ReleaseComObject(bindCtx);
                if (rot != null) Marshal.ReleaseComObject(rot);
            }
            return null;
        }
    }
}
