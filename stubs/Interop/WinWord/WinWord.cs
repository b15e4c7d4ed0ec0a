// Stand-in for Word's interop assembly (Drarovex.Interop.WinWord): only the document close event
// that WordOpenDocument (017) listens to. Word itself can't be had here; a managed document object
// that implements DocumentEvents_Event raises Close when it closes.
namespace Drarovex.Interop.WinWord
{
    public delegate void DocumentEvents_CloseEventHandler();

    public interface DocumentEvents_Event
    {
        event DocumentEvents_CloseEventHandler Close;
    }
}
