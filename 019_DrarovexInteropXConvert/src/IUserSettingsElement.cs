/*
 * Declares a COM interface over a native node object whose getters return related node, node-list
 * and document interfaces, its text, a sibling count and four integer positions. It also has
 * methods that rearrange or query nodes, and an attributes getter that hands out the settings
 * attribute interface. There are no setters, so the only changes made through this interface are
 * made by its methods on the native side. Slots follow declaration order, not DispId order:
 * DispIds 1030 to 1033 sit between 1008 and 1011, and DispIds 100 and 1 come last. A failing
 * HRESULT from any member is thrown as an exception.
 */
#pragma warning disable 1591

namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// Like the attributes interfaces, this interface defaults to a dual layout. Inheriting from
    /// IElementBase adds nothing to its slot table at runtime, so every slot the native object
    /// expects has to be declared here, in the native order.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
    [global::System.Runtime.InteropServices.GuidAttribute("C4BE03B1-958D-11D5-88EB-00B0D0777F8B")]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface IUserSettingsElement : IElementBase
    {
        /// <summary>
        /// This getter-only property takes a single slot, the first after the IDispatch slots. The
        /// node comes back as a runtime-wrapped interface pointer, or as null when the native side
        /// returns a null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1000)]
        global::Drarovex.Interop.XConvert.Node DomNode { [global::System.Runtime.InteropServices.DispIdAttribute(1000)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// The enum is returned by value in its underlying type, with no check that it matches a
        /// named member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1001)]
        global::Drarovex.Interop.XConvert.ttNodeType Type { [global::System.Runtime.InteropServices.DispIdAttribute(1001)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// A null pointer from the native side maps to null, so code that walks upward through
        /// Parent should test for it before calling through.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1002)]
        global::Drarovex.Interop.XConvert.IDrarovexTagNode Parent { [global::System.Runtime.InteropServices.DispIdAttribute(1002)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        [global::System.Runtime.InteropServices.DispIdAttribute(1003)]
        global::Drarovex.Interop.XConvert.IDrarovexTagNodeList Children { [global::System.Runtime.InteropServices.DispIdAttribute(1003)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        [global::System.Runtime.InteropServices.DispIdAttribute(1004)]
        global::Drarovex.Interop.XConvert.IDrarovexTagDocument Document { [global::System.Runtime.InteropServices.DispIdAttribute(1004)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// Each read copies the returned BSTR into a new managed string, and the marshaler frees
        /// the native BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1005)]
        string Text { [global::System.Runtime.InteropServices.DispIdAttribute(1005)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// A plain 32-bit integer returned by value with no conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1006)]
        int SiblingsBefore { [global::System.Runtime.InteropServices.DispIdAttribute(1006)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// lastChild is declared before firstChild, so it takes the lower slot. Renaming either
        /// member changes no slot, but swapping the two blocks would swap which native getter each
        /// one calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1007)]
        global::Drarovex.Interop.XConvert.IDrarovexTagNode lastChild { [global::System.Runtime.InteropServices.DispIdAttribute(1007)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        [global::System.Runtime.InteropServices.DispIdAttribute(1008)]
        global::Drarovex.Interop.XConvert.IDrarovexTagNode firstChild { [global::System.Runtime.InteropServices.DispIdAttribute(1008)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// Position, not DispId, sets the slots of this block of four integer getters, so they stay
        /// between firstChild and RemoveFromParent whatever their numbers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1030)]
        int StartParagraph { [global::System.Runtime.InteropServices.DispIdAttribute(1030)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        [global::System.Runtime.InteropServices.DispIdAttribute(1031)]
        int StartOffset { [global::System.Runtime.InteropServices.DispIdAttribute(1031)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        [global::System.Runtime.InteropServices.DispIdAttribute(1032)]
        int EndParagraph { [global::System.Runtime.InteropServices.DispIdAttribute(1032)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        [global::System.Runtime.InteropServices.DispIdAttribute(1033)]
        int EndOffset { [global::System.Runtime.InteropServices.DispIdAttribute(1033)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// The return is void because the runtime consumes the native HRESULT: success returns
        /// normally and failure throws.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1011)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveFromParent();

        /// <summary>
        /// The wrapper node crosses as an input interface pointer. A managed object that is not
        /// itself a COM wrapper is exposed to the native side through a runtime-generated COM
        /// callable wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1012)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WrapWithNode([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode Wrapper);

        [global::System.Runtime.InteropServices.DispIdAttribute(1013)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnwrapChildren();

        /// <summary>
        /// With no MarshalAs, the bool return is marshaled as the COM default, VARIANT_BOOL, so
        /// zero maps to false and any nonzero value to true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1014)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsAncestorOf([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode PotentialChild);

        /// <summary>
        /// The enum argument crosses by value, and the resulting list comes back as a
        /// runtime-wrapped interface pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1015)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::Drarovex.Interop.XConvert.IDrarovexTagNodeList GetNodesByType([global::System.Runtime.InteropServices.InAttribute()] global::Drarovex.Interop.XConvert.ttNodeType Type);

        /// <summary>
        /// This method also returns VARIANT_BOOL. A null Other is sent as a null interface pointer,
        /// and the result for that case is whatever the native object returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1016)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsSameAs([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IDrarovexTagNode Other);

        /// <summary>
        /// DispId 100 also appears on the attributes interfaces without conflict, because DispIds
        /// are resolved per interface. Despite its low number, this getter sits near the end of the
        /// slot table.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        global::Drarovex.Interop.XConvert.Element DomElement { [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// Returns the settings attribute interface for this node as a wrapped pointer, so reads
        /// and writes through it go straight to the native object, and there is no managed copy to
        /// keep in step.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        global::Drarovex.Interop.XConvert.IUserSettingsAttributes attributes { [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
    }
}
#pragma warning restore 1591
