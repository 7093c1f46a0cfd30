// Stand-in for DirectShowLib, the interop declarations of Windows' DirectShow: only the interfaces
// and helpers the plugin names. No DirectShow graph exists here, so none of them is ever implemented.
namespace DirectShowLib
{
    public enum PinDirection
    {
        Input,
        Output,
    }

    public interface IPin
    {
        int ConnectedTo(out IPin pin);
    }

    public interface IBaseFilter
    {
        int FindPin(string id, out IPin pin);
    }

    public interface IEnumFilters
    {
        int Next(int count, IBaseFilter[] filters, out int fetched);
    }

    public interface IGraphBuilder
    {
        int FindFilterByName(string name, out IBaseFilter filter);
        int RemoveFilter(IBaseFilter filter);
        int Connect(IPin pinOut, IPin pinIn);
        int EnumFilters(out IEnumFilters enumFilters);
    }

    public interface IMediaControl
    {
        int Run();
        int Stop();
    }

    public static class DsFindPin
    {
        /// <summary>
        /// The pin of a filter by direction and number; these filters can't list their pins, so none.
        /// </summary>
        public static IPin ByDirection(IBaseFilter filter, PinDirection direction, int index)
        {
            // Always null here; DirectShowLib's ByDirection enumerates the filter's pins and
            // returns the match.
            return null;
        }
    }
}
