/*
 * Declares the managed view of a COM interface holding one set of formatting values: font, size,
 * colour, text position, base offset and seven tt3State styles. Beside these it has three boolean
 * flags named after the font, size and colour, plus operations to combine, copy and compare such
 * sets. Overlay takes a second IFormattingChange, Clone returns another, and HasChanges and
 * IsEqual answer yes-or-no questions. Values therefore move between instances only through these
 * interface pointers. All behaviour lives in the native object, which the runtime reaches through
 * the vtable in declaration order or by DispId through IDispatch.
 */
using Drarovex.Interop.XConvert;
namespace Drarovex.Interop.XConvert
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// TypeLibType 4304 is Dual | NonExtensible | Dispatchable plus Hidden. Hidden only affects how
    /// type-library browsers list the interface, not binding. The Guid must match the native IID,
    /// or casting a wrapper to this interface throws InvalidCastException.
    /// </summary>
    [ComImport()]
    [Guid("26C2A3E0-980D-11D5-88EF-00B0D0777F8B")]
    [TypeLibType(((short)(4304)))]
    public interface IFormattingChange
    {
        
        /// <summary>
        /// Vtable slots follow declaration order, not DispId order. BaseOffset (DispId 30) sits
        /// between Position (4) and Bold (5), so its getter and setter take the slots right after
        /// Position's. Moving it next to the higher DispIds would shift every later slot and send
        /// calls to the wrong native method.
        /// </summary>
        [DispId(1)]
        string Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [param: MarshalAs(UnmanagedType.BStr)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        set; }
        
        /// <summary>
        /// Size is a signed 16-bit short, range -32768 to 32767.
        /// </summary>
        [DispId(2)]
        short Size { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        set; }
        
        /// <summary>
        /// Colour carries the type library's stdole.OLE_COLOR alias but reaches .NET as an
        /// unconverted 32-bit unsigned value.
        /// </summary>
        [DispId(3)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint Colour { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        get; [param: In()]
        [param: ComAliasName("stdole.OLE_COLOR")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        set; }
        
        [DispId(4)]
        ttTextPosition Position { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        set; }
        
        [DispId(30)]
        string BaseOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [param: MarshalAs(UnmanagedType.BStr)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(30)]
        set; }
        
        /// <summary>
        /// The seven style members from Bold to Shadow use the tt3State enum, not bool, and have no
        /// companion Enabled flag.
        /// </summary>
        [DispId(5)]
        tt3State Bold { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        set; }
        
        [DispId(6)]
        tt3State Italic { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        set; }
        
        [DispId(7)]
        tt3State Underline { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        set; }
        
        [DispId(8)]
        tt3State Strikethrough { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        set; }
        
        [DispId(9)]
        tt3State SmallCaps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        set; }
        
        [DispId(10)]
        tt3State Emboss { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        set; }
        
        [DispId(11)]
        tt3State Shadow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(11)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(11)]
        set; }
        
        /// <summary>
        /// FontEnabled, SizeEnabled and ColourEnabled are plain bools declared beside Font, Size
        /// and Colour. No such flag exists for Position, BaseOffset or the tt3State styles.
        /// </summary>
        [DispId(12)]
        bool FontEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        set; }
        
        [DispId(13)]
        bool SizeEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(13)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(13)]
        set; }
        
        [DispId(14)]
        bool ColourEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        set; }
        
        /// <summary>
        /// Overlay returns nothing and takes the other set as Override. The In on the pointer only
        /// sets the marshalling direction of the pointer itself; it does not say whether the native
        /// side changes either object.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Overlay([In()] [MarshalAs(UnmanagedType.Interface)] IFormattingChange Override);
        
        /// <summary>
        /// Clone returns a separate interface pointer wrapped in its own runtime callable wrapper.
        /// To compare contents, use IsEqual rather than reference equality of the wrappers.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFormattingChange Clone();
        
        /// <summary>
        /// In COM interop a bool return is marshalled by default as VARIANT_BOOL, where 0 is false
        /// and -1 is true. A failing HRESULT becomes a .NET exception, because these methods do not
        /// use PreserveSig.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool HasChanges();
        
        /// <summary>
        /// IsEqual takes the other set In-only and leaves the meaning of "equal" to the native
        /// object.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsEqual([In()] [MarshalAs(UnmanagedType.Interface)] IFormattingChange Other);
    }
}
