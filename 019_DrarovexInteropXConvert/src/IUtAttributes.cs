/*
 * Declares a COM interface over a native attribute set holding a node map, one display string and
 * five enum-typed values, each readable and writable. Each property takes two slots in declaration
 * order, while DispIds 100 and 1 to 6 serve late-bound callers. Strings cross as BSTRs and enums
 * by value.
 */
#pragma warning disable 1591

namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// Casting a COM wrapper to this interface makes the runtime ask the native object for this
    /// GUID. If the object does not answer to it, the cast throws InvalidCastException.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
    [global::System.Runtime.InteropServices.GuidAttribute("B1447694-8D84-4859-8695-0D6D58B64954")]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface IUtAttributes : IAttributesBase
    {

        /// <summary>
        /// This property has the same DispId and shape as DomAttributes on the settings attribute
        /// interface, but it occupies a slot in this interface's own table.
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
        /// The getter copies and then frees the native BSTR. The setter sends a temporary BSTR,
        /// with null sent as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string DisplayText { [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// This Type is writable, unlike the read-only Type on the element interface. The two are
        /// separate members on separate interfaces with their own DispIds.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        global::Drarovex.Interop.XConvert.ttTagType Type { [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// The enum crosses by value with no range check, so any value of its underlying type
        /// reaches the native setter unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        global::Drarovex.Interop.XConvert.ttTagClass Class { [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        global::Drarovex.Interop.XConvert.ttTagStyle Style { [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// LeftEdge and RightEdge share one enum type but hold separate slots and DispIds 5 and 6.
        /// Swapping the two blocks would swap which native value each reads and writes for
        /// early-bound callers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        global::Drarovex.Interop.XConvert.ttTagEdge LeftEdge { [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// This is the last declared member, so it holds the highest slots. Members added after it
        /// leave every earlier slot in place.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        global::Drarovex.Interop.XConvert.ttTagEdge RightEdge { [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [param: global::System.Runtime.InteropServices.InAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
    }
}
#pragma warning restore 1591
