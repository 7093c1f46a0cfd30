// Stand-in for MediaPortal 1's DirectShow helpers (DShowNET.Helper). The audio renderers are a
// fixed list of this machine's pretend devices, which a test may set; no DirectShow filter can be
// made here, so nothing is added to a graph.
using System.Collections;
using System.Collections.Generic;
using DirectShowLib;

namespace DShowNET.Helper
{
    public static class FilterHelper
    {
        public static List<string> AudioRenderers = new List<string> { "Default DirectSound Device", "DirectSound: Speakers", "DirectSound: Headphones", "DirectSound: HDMI Output" };

        public static ArrayList GetAudioRenderers()
        {
            return new ArrayList(AudioRenderers);
        }
    }

    public static class DirectShowUtil
    {
        public static IBaseFilter AddAudioRendererToGraph(IGraphBuilder graph, string name, bool setAsReferenceClock)
        {
            return null;
        }

        public static IBaseFilter AddFilterToGraph(IGraphBuilder graph, string name)
        {
            return null;
        }

        public static void RemoveFilters(IGraphBuilder graph, string name)
        {
            IBaseFilter filter;
            if (graph.FindFilterByName(name, out filter) == 0)
            {
                graph.RemoveFilter(filter);
            }
        }
    }
}
