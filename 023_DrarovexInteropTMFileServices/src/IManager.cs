namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [TypeLibType((short) 4304)]
    [Guid("8EEE5463-7EC4-11D6-89A5-00B0D0777F8B")]
    [ComImport]
    public interface IManager
    {
        [DispId(1)]
        ISettingsFiles SettingsFiles { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Parent window handle passed as a 32-bit int, so a 64-bit handle would be cut to fit.
        /// </summary>
        [DispId(2)]
        int ParentHwnd { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(4)]
        bool Interactive { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Both accessors share DispId 5; the get and set must keep the same id or the property
        /// splits in two.
        /// </summary>
        [DispId(5)]
        bool AllowConflictingSettings { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(5)] get; }
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show();
        /// <summary>
        /// Returns a single settings file for File, while FindAllMatchingSettingsFiles returns a
        /// collection of every match.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISettingsFile FindSettingsFile([In, MarshalAs(UnmanagedType.BStr)] string File);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        ISettingsFiles FindAllMatchingSettingsFiles([In, MarshalAs(UnmanagedType.BStr)] string File);
        /// <summary>
        /// Both this and LoadFromRegistry take no arguments, so where they read and write is
        /// decided by the server.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveToRegistry();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        void LoadFromRegistry();
        /// <summary>
        /// The setter takes an interface pointer, so assign an ISettingsFile obtained from this
        /// manager.
        /// </summary>
        [DispId(10)]
        ISettingsFile DefaultSettingsFile { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
