/*
 * Outgoing IDispatch event interface of the translate task, with a single OnProgress(int Percent)
 * callback. The matching .NET delegate type is what handlers of that event use.
 */
namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("603DA819-B045-49DF-9290-46D3E268BA66"), ComImport, TypeLibType((short) 0x1000), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ITranslateTaskEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnProgress([In] int Percent);
    }

    [ComVisible(false)]
    public delegate void _ITranslateTaskEvents_OnProgressEventHandler([In] int Percent);
}
