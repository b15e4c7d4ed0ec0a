/*
 * Declares two COM interfaces, CharacterData and Comment, so managed code can call a text-bearing
 * DOM node object through a runtime callable wrapper. The runtime implements every member, so
 * these declarations carry no managed logic of their own. Comment derives from CharacterData, and
 * CharacterData derives from Node. Each interface repeats every inherited member in the same
 * order, because a ComImport interface's own declaration order fixes its vtable slots. Any call
 * through a wrong slot reaches the wrong native method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert
{
	#region CharacterData
	/// <summary>
	/// Guid is the IID the runtime passes to QueryInterface when a COM object is cast to this
	/// interface, so changing it makes such casts fail. FDual and FDispatchable allow calls through
	/// both the vtable and IDispatch. The DispId on each member is what late-bound IDispatch
	/// callers use.
	/// </summary>
	[ComImport(), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("C683B290-6615-494A-BA54-EC2CBE887DB3")]
	public interface CharacterData : Node
	{
		/// <summary>
		/// These inherited Node members are declared again here so that this interface's vtable
		/// matches the native layout. Their order must stay exactly as it is, and the same applies
		/// to the repeated block in Comment.
		/// </summary>
		[DispId(1)] string nodeName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;}
		/// <summary>
		/// Getter and setter share DispId 2, as IDispatch treats property get and put as one
		/// member. Strings cross the boundary as BSTRs, which the marshaler converts to and from
		/// managed strings.
		/// </summary>
		[DispId(2)] string nodeValue { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]set;}
		[DispId(3)] domNodeType nodeType { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get;}
		/// <summary>
		/// Returned interface pointers are wrapped in runtime callable wrappers, and a null native
		/// pointer comes back as a managed null.
		/// </summary>
		[DispId(4)] Node parentNode { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(5)] NodeList childNodes { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(6)] Node firstChild { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(7)] Node lastChild { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(8)] Node previousSibling { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(9)] Node nextSibling { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(10)] NamedNodeMap attributes { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(11)] Document ownerDocument { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}

		/// <summary>
		/// Without PreserveSig, a failing HRESULT from the native method is thrown as an exception,
		/// and the declared return value maps to the method's retval parameter.
		/// </summary>
		[DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Node insertBefore([In, MarshalAs(UnmanagedType.Interface)] Node newChild, [In, MarshalAs(UnmanagedType.Interface)] Node refChild);
		[DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Node replaceChild([In, MarshalAs(UnmanagedType.Interface)] Node newChild, [In, MarshalAs(UnmanagedType.Interface)] Node oldChild);
		[DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Node removeChild([In, MarshalAs(UnmanagedType.Interface)] Node child);
		[DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Node appendChild([In, MarshalAs(UnmanagedType.Interface)] Node newChild);
		[DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
		bool hasChildNodes();
		/// <summary>
		/// deep is passed as given to the native cloneNode. This declaration adds no check or
		/// default of its own.
		/// </summary>
		[DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Node cloneNode([In] bool deep);
		[DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
		bool isSameNode([In, MarshalAs(UnmanagedType.Interface)] Node Other);
		/// <summary>
		/// indexInParent closes the inherited block. Every member declared after it belongs to
		/// CharacterData itself and takes the next vtable slots in this order.
		/// </summary>
		[DispId(21)] int indexInParent { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get;}
		/// <summary>
		/// data reads or replaces the node's whole text through the same DispId for get and set.
		/// Both directions are marshaled as BSTR.
		/// </summary>
		[DispId(1610809344)] string data { [DispId(1610809344), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1610809344), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]set;}
		/// <summary>
		/// length is a read-only int produced by the native object, and no managed code here checks
		/// it against data.
		/// </summary>
		[DispId(1610809346)] int length { [DispId(1610809346), MethodImpl(MethodImplOptions.InternalCall)] get;}

		/// <summary>
		/// offset and count go to the native object unchanged, with no range checking on the
		/// managed side. Any out-of-range failure comes back from the COM call as a thrown
		/// exception.
		/// </summary>
		[DispId(1610809347), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string substringData([In] int offset, [In] int count);
		[DispId(1610809348), MethodImpl(MethodImplOptions.InternalCall)]
		void appendData([In, MarshalAs(UnmanagedType.BStr)] string arg);
		[DispId(1610809349), MethodImpl(MethodImplOptions.InternalCall)]
		void insertData([In] int offset, [In, MarshalAs(UnmanagedType.BStr)] string arg);
		[DispId(1610809350), MethodImpl(MethodImplOptions.InternalCall)]
		void deleteData([In] int offset, [In] int count);
		/// <summary>
		/// replaceData takes offset, count and the new text in that parameter order. Swapping the
		/// declared order would send mismatched values to the native method.
		/// </summary>
		[DispId(1610809351), MethodImpl(MethodImplOptions.InternalCall)]
		void replaceData([In] int offset, [In] int count, [In, MarshalAs(UnmanagedType.BStr)] string arg);
	}
	#endregion
	#region Comment
	/// <summary>
	/// Comment has its own IID and derives from CharacterData. It adds no members, yet it repeats
	/// every Node and CharacterData member in the same order so its vtable lines up with the native
	/// interface. Without that repetition, calls made through a Comment reference would use the
	/// wrong slots.
	/// </summary>
	[ComImport(), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("4DE9BF98-DFA7-4F14-9763-83121EF9855F")]
	public interface Comment : CharacterData
	{
		/// <summary>
		/// This block must match the CharacterData declarations slot for slot. Inserting, dropping
		/// or reordering any member here shifts every later slot.
		/// </summary>
		[DispId(1)] string nodeName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;}
		[DispId(2)] string nodeValue { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]set;}
		[DispId(3)] domNodeType nodeType { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get;}
		[DispId(4)] Node parentNode { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(5)] NodeList childNodes { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(6)] Node firstChild { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(7)] Node lastChild { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(8)] Node previousSibling { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(9)] Node nextSibling { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(10)] NamedNodeMap attributes { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(11)] Document ownerDocument { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;}
		[DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Node insertBefore([In, MarshalAs(UnmanagedType.Interface)] Node newChild, [In, MarshalAs(UnmanagedType.Interface)] Node refChild);
		[DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Node replaceChild([In, MarshalAs(UnmanagedType.Interface)] Node newChild, [In, MarshalAs(UnmanagedType.Interface)] Node oldChild);
		[DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Node removeChild([In, MarshalAs(UnmanagedType.Interface)] Node child);
		[DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Node appendChild([In, MarshalAs(UnmanagedType.Interface)] Node newChild);
		[DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
		bool hasChildNodes();
		[DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Node cloneNode([In] bool deep);
		[DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
		bool isSameNode([In, MarshalAs(UnmanagedType.Interface)] Node Other);
		[DispId(21)] int indexInParent { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get;}
		/// <summary>
		/// The CharacterData members follow the Node block here too, using the same DispIds as in
		/// CharacterData. Late-bound callers therefore reach the same native members through either
		/// interface.
		/// </summary>
		[DispId(1610809344)] string data { [DispId(1610809344), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1610809344), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]set;}
		[DispId(1610809346)] int length { [DispId(1610809346), MethodImpl(MethodImplOptions.InternalCall)] get;}
		[DispId(1610809347), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string substringData([In] int offset, [In] int count);
		[DispId(1610809348), MethodImpl(MethodImplOptions.InternalCall)]
		void appendData([In, MarshalAs(UnmanagedType.BStr)] string arg);
		[DispId(1610809349), MethodImpl(MethodImplOptions.InternalCall)]
		void insertData([In] int offset, [In, MarshalAs(UnmanagedType.BStr)] string arg);
		[DispId(1610809350), MethodImpl(MethodImplOptions.InternalCall)]
		void deleteData([In] int offset, [In] int count);
		/// <summary>
		/// replaceData is the last slot in both interfaces. A new member can only be added after
		/// it, and only if the native interface also has one there.
		/// </summary>
		[DispId(1610809351), MethodImpl(MethodImplOptions.InternalCall)]
		void replaceData([In] int offset, [In] int count, [In, MarshalAs(UnmanagedType.BStr)] string arg);
	}
	#endregion
}
