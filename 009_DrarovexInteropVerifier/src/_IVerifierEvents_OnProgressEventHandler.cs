/*
 * Defines the delegate type for OnProgress handlers, and ComVisible(false) keeps it out of COM
 * exports.
 */
namespace Drarovex.Interop.Verifier
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ComVisible(false)]
    public delegate void _IVerifierEvents_OnProgressEventHandler(int Percent);
}
