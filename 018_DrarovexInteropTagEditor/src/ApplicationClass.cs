namespace Drarovex.Interop.TagEditor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces names the event source interface by its full type name followed by a
    /// double null, the separator and terminator format the runtime expects. Renaming the namespace
    /// or interface without updating this string breaks event hookup.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4952303C-23AA-409D-A65B-132061E9B425"), ComSourceInterfaces("Drarovex.Interop.TagEditor._IApplicationEvents\0\0"), DefaultMember("Name")]
    public class ApplicationClass : IApplication, Application, _IApplicationEvents_Event
    {
        /// <summary>
        /// Class methods repeat the interface DispIds; both must agree, because either declaration
        /// can be used to dispatch a call.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Quit();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern void ConnectToWorkbench();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        public virtual extern void SetFocus();
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Query(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void Response([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);
    }
}
