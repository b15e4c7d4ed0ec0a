// Stand-in for the terminology server's automation object (ProgId "MultiTermIX.Application"), a
// native host program that can't be had. The start loads it through ComDllLoader only to keep the
// server loaded while the program runs; nothing calls a member of it.
using System.Runtime.InteropServices;

namespace MultiTermIX
{
    [ComVisible(true)]
    [ProgId("MultiTermIX.Application")]
    public class Application
    {
    }
}
