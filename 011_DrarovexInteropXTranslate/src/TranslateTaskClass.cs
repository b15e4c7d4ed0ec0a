/*
 * Wrapper class for the translate task coclass. Every member is extern, so Execute, SetParameters
 * and GetParameters go straight to the COM object. The _ITranslateTaskEvents source interface
 * surfaces as the .NET OnProgress event.
 */
namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType((short) 2), ComImport, Guid("E69DEF6F-E4BB-4086-9D54-A45AFDE72695"), ClassInterface((short) 0), ComSourceInterfaces("Drarovex.Interop.XTranslate._ITranslateTaskEvents\0\0")]
    public class TranslateTaskClass : ITranslateTask, TranslateTask, _ITranslateTaskEvents_Event, IRunStatus
    {
        /// <summary>
        /// Handlers receive the Percent integer that the COM object passes in its OnProgress
        /// callback.
        /// </summary>
        public virtual extern event _ITranslateTaskEvents_OnProgressEventHandler OnProgress;
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern void Execute();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetParameters([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
    }
}
