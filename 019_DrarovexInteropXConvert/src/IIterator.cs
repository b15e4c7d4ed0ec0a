/*
 * Declares the managed view of a COM cursor over a tagged document. The cursor keeps a current
 * node, moves forward or backward from it (optionally filtered by node type), jumps to either end,
 * and steps to sibling nodes. CurrentNode can be both read and assigned, so a caller may place the
 * cursor on a chosen node before calling Next or Previous.
 */
using Drarovex.Interop.XConvert;
namespace Drarovex.Interop.XConvert
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("DC5163C4-BFD5-11D4-87E0-00B0D0777F8B")]
    [TypeLibType(((short)(4304)))]
    public interface IIterator
    {
        
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagDocument Document { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNode CurrentNode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; [param: MarshalAs(UnmanagedType.Interface)]
        [param: In()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        set; }
        
        /// <summary>
        /// The C# default values are compiled into each caller. A plain Next() therefore sends
        /// ttNodeTypeUndefined and false, exactly as if both arguments were written out.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNode Next([In()] ttNodeType nodeType = ttNodeType.ttNodeTypeUndefined, [In()] bool IncludingCurrentNode = false);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNode Previous([In()] ttNodeType nodeType = ttNodeType.ttNodeTypeUndefined, [In()] bool IncludingCurrentNode = false);
        
        /// <summary>
        /// ResetToBeginning and ResetToEnd take no arguments and return nothing. Any node reached
        /// after them comes from a later Next, Previous or CurrentNode call.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetToBeginning();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetToEnd();
        
        /// <summary>
        /// nextSibling and previousSibling take no type filter or include-current flag, unlike Next
        /// and Previous. They keep the lowercase names the native interface uses.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNode nextSibling();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDrarovexTagNode previousSibling();
    }
}
