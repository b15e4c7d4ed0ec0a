/*
 * Declares the managed view of a COM dual interface for reading and writing one set of formatting
 * values: font name, size, colour, text position, a base offset, seven tt3State styles, and the
 * DOM attribute map behind them. No managed code runs here. Each member is carried out by the
 * native object, and the runtime routes every call either through the vtable or by DispId through
 * IDispatch. SetFromFormattingChange and AsFormattingChange move the same kinds of values to and
 * from an IFormattingChange, so a caller can read the formatting out, adjust it and write it back.
 */
using Drarovex.Interop.XConvert;
namespace Drarovex.Interop.XConvert
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// ComImport with this Guid binds the type to an existing COM interface of that IID.
    /// TypeLibType 4288 is the TypeLibTypeFlags set Dual | NonExtensible | Dispatchable, so callers
    /// may bind early through the vtable or late through IDispatch.
    /// </summary>
    [ComImport()]
    [Guid("E1099BA5-9365-11D5-88E9-00B0D0777F8B")]
    [TypeLibType(((short)(4288)))]
    public interface IFormattingAttributes : IAttributesBase
    {
        
        /// <summary>
        /// The runtime lays out this interface's vtable from the members declared in it, in
        /// declaration order, so members must not be reordered, inserted or removed unless the
        /// native layout changes to match. DispId only affects late-bound calls.
        /// </summary>
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NamedNodeMap DomAttributes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; [param: MarshalAs(UnmanagedType.Interface)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(100)]
        set; }
        
        /// <summary>
        /// Font and BaseOffset are marshalled as BSTR in both directions. The setter's In marks the
        /// value as passed one way only.
        /// </summary>
        [DispId(99)]
        string Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(99)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [param: MarshalAs(UnmanagedType.BStr)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(99)]
        set; }
        
        /// <summary>
        /// Size is a signed 16-bit short, so it holds -32768 to 32767. This declaration does not
        /// fix its unit.
        /// </summary>
        [DispId(97)]
        short Size { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(97)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(97)]
        set; }
        
        /// <summary>
        /// ComAliasName records the type library's stdole.OLE_COLOR type. On the .NET side the
        /// value is a plain 32-bit unsigned number, with no conversion to a drawing colour type.
        /// </summary>
        [DispId(96)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint Colour { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(96)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        get; [param: In()]
        [param: ComAliasName("stdole.OLE_COLOR")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(96)]
        set; }
        
        [DispId(95)]
        ttTextPosition Position { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(95)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(95)]
        set; }
        
        /// <summary>
        /// Bold through Shadow use the tt3State enum rather than bool. Assigning or comparing them
        /// therefore needs that enum's members, not true or false.
        /// </summary>
        [DispId(94)]
        tt3State Bold { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(94)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(94)]
        set; }
        
        [DispId(93)]
        tt3State Italic { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(93)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(93)]
        set; }
        
        [DispId(92)]
        tt3State Underline { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(92)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(92)]
        set; }
        
        [DispId(91)]
        tt3State Strikethrough { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(91)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(91)]
        set; }
        
        [DispId(90)]
        tt3State SmallCaps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(90)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(90)]
        set; }
        
        [DispId(89)]
        tt3State Emboss { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(89)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(89)]
        set; }
        
        [DispId(88)]
        tt3State Shadow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(88)]
        get; [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(88)]
        set; }
        
        /// <summary>
        /// BaseOffset is text, not a numeric type, so whatever value it encodes is read by the
        /// native object from the string.
        /// </summary>
        [DispId(87)]
        string BaseOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(87)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [param: MarshalAs(UnmanagedType.BStr)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(87)]
        set; }
        
        /// <summary>
        /// DispIds 80 and 81 sit apart from the property block, and late-bound callers depend on
        /// those exact numbers. Renumbering them breaks such callers even if the vtable order is
        /// kept.
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFromFormattingChange([In()] [MarshalAs(UnmanagedType.Interface)] IFormattingChange Formatting);
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper. A failing
        /// HRESULT from either method surfaces as an exception, because neither uses PreserveSig.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFormattingChange AsFormattingChange();
    }
}
