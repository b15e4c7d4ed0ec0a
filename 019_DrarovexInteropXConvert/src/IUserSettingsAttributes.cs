#pragma warning disable 1591

namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// The flag value combines the hidden, dual, nonextensible and dispatchable type-library flags.
    /// With no InterfaceType attribute the runtime treats the interface as dual, so the IUnknown
    /// and IDispatch slots come first and the members declared here follow in the order written.
    /// The runtime does not lay members that IAttributesBase declares into this interface's table.
    /// Every slot the native object expects here therefore has to appear in this body, in the
    /// native order.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
    [global::System.Runtime.InteropServices.GuidAttribute("6FD9ED64-2B21-4636-9263-099D95281D42")]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface IUserSettingsAttributes : IAttributesBase
    {

        /// <summary>
        /// The node map crosses as a bare interface pointer rather than a VARIANT. A returned
        /// pointer is wrapped by the runtime, and a null pointer comes back as null. DispId 100 is
        /// looked up only within this interface, so the same number on another interface does not
        /// clash with it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        global::Drarovex.Interop.XConvert.NamedNodeMap DomAttributes { [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// The getter receives a BSTR that the marshaler copies into a new managed string and then
        /// frees, so callers never hold native memory. A null BSTR becomes null. No PreserveSig is
        /// applied, so a failing HRESULT from either accessor is thrown as an exception instead of
        /// being returned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string SourceLanguage { [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// The setter turns the managed string into a temporary BSTR that lives only for the call,
        /// so the native side has to copy it to keep it. Passing null sends a null BSTR and an
        /// empty string sends a zero-length one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        string OEncoding { [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// Late-bound callers going through IDispatch reach this value by DispId 4 alone. That
        /// number has to match the native type library, while the position of this block, not the
        /// number, fixes the slot that early-bound calls use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        string SourceDocumentPath { [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// The enum carries no MarshalAs, so it crosses by value in the size of its own underlying
        /// type. The marshaler does not check that a value is a named member, so any value of that
        /// type passes through both accessors unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        global::Drarovex.Interop.XConvert.ttDataType DataType { [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// Each property here takes two slots, one per accessor. Moving, removing or adding a block
        /// above the last one shifts every later slot and sends early-bound calls to the wrong
        /// native method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        string UserId { [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// The getter and the setter are separate native calls. A value written and then read back
        /// comes from the native object each time, not from any managed cache, so it can differ
        /// from what was written.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        string DataTypeVersion { [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// InAttribute on the setter's parameter marks the string as input only, so nothing is
        /// copied back after the call. Any change the native side makes to the BSTR it received is
        /// not seen in managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        string SettingsPath { [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// Although this reads like a field, every get is a cross-boundary call that allocates a
        /// fresh managed string, so reading it inside a loop repeats both the call and the
        /// allocation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        string SettingsName { [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// DispId 12 follows 11 in the same order as the declarations around it, but nothing
        /// requires that. The slot comes from position and the DispId from the attribute, and the
        /// two are set independently.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        string TargetLanguage { [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// Renaming this member in managed code changes neither its slot nor its DispId, so
        /// early-bound and DispId-based calls still reach the same native accessor. Changing the
        /// DispId, by contrast, moves late-bound calls to a different member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        string TargetDefaultFont { [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// The marshaler does nothing to the string's content beyond the UTF-16 BSTR copy in each
        /// direction. Whatever format the text holds is produced and read by the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        string Custom { [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// BSTRs carry their length, so a string with embedded null characters crosses intact in
        /// both directions rather than being cut at the first null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        string SettingsRelativePath { [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// As the last declared member it holds the highest two slots of this interface. New
        /// members appended after it leave the existing slots in place, while inserting them
        /// earlier does not.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        string PluginInfo { [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
    }
}
#pragma warning restore 1591
