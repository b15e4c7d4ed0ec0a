namespace Drarovex.Interop.TagEditor
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// This is the dispatch interface of the tool's application object. The DispId values must
	/// match the type library, because late-bound callers resolve members by these ids.
	/// </summary>
	[ComImport]
	[Guid("5288A7A3-EC18-4B39-870F-FAED386E85A4")]
	[DefaultMember("Name")]
	[TypeLibType(4304)]
	public interface IApplication
	{
		/// <summary>
		/// DispId 0 marks Name as the default member, so reading the object's value returns its
		/// name.
		/// </summary>
		[DispId(0)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// The value 4304 on the interface is FDispatchable, FNonExtensible, FDual and FHidden.
		/// Because the interface is dual, its vtable slots follow declaration order, so members
		/// keep this order even where DispIds jump.
		/// </summary>
		[DispId(2)]
		bool Visible { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] set; }

		[DispId(3)]
		bool UserControl { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] set; }

		[DispId(4)]
		Documents Documents { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(5)]
		Document ActiveDocument { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(6)]
		DtdSettingsFiles DtdSettingsFiles { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(8)]
		bool WorkbenchConnected { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; }

		[DispId(9)]
		string Version { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(10)]
		int Build { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }

		[DispId(11)]
		int Left { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] set; }

		[DispId(12)]
		int Top { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] set; }

		[DispId(13)]
		int Width { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] set; }

		[DispId(14)]
		int Height { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] set; }

		/// <summary>
		/// The window handle arrives as a 32-bit int, as the type library declares it. Changing the
		/// type changes the marshaled size.
		/// </summary>
		[DispId(15)]
		int hWnd { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void Quit();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void ConnectToWorkbench();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void SetFocus();

		/// <summary>
		/// FilterManager has DispId 16 but is declared after the methods with ids 20 to 22.
		/// Declaration order fixes its vtable slot, so it must not be moved to sit among the
		/// properties by id.
		/// </summary>
		[DispId(16)]
		IFilterManager FilterManager { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: MarshalAs(UnmanagedType.Interface)] [param: In] set; }

		/// <summary>
		/// Query returns four values through out parameters. Response takes four values in,
		/// matching Query's shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void Query(out int pVal1, out int pVal2, out int pVal3, out int pVal4);

		/// <summary>
		/// Response must keep four int arguments in Query's order. Any other count or type no
		/// longer matches the type library entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void Response([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);

		/// <summary>
		/// PlugInManager holds the last slot. Members added to the interface belong after it,
		/// whatever their DispId.
		/// </summary>
		[DispId(30)]
		PlugInManager PlugInManager { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	/// <summary>
	/// IDocument has the same dual layout as IApplication. Properties use ids 1 to 15 and methods
	/// use 20 and up, but the slots come from declaration order, not from the ids.
	/// </summary>
	[ComImport]
	[TypeLibType(4304)]
	[Guid("073EA2C8-B40D-11D4-87CB-00B0D0777F8B")]
	public interface IDocument
	{
		[DispId(1)]
		Application Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(2)]
		Documents Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(3)]
		bool IsSaved { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

		/// <summary>
		/// The getter is hidden in the type library (FHidden), so object browsers do not list it.
		/// Callers can still use it.
		/// </summary>
		[DispId(4)]
		bool IsOpenedAsReadOnly { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] get; }

		[DispId(5)]
		string FullName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(6)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(7)]
		string Path { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(8)]
		string OriginalFullName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(9)]
		string OriginalName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(10)]
		string OriginalPath { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void SaveBilingual();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void SaveBilingualAs([In][MarshalAs(UnmanagedType.BStr)] string NewFileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void SaveTargetAs([In][MarshalAs(UnmanagedType.BStr)] string TargetFileName);

		/// <summary>
		/// AskToSave defaults to false, so Close() without an argument does not prompt.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void Close([In] bool AskToSave = false);

		/// <summary>
		/// Selection, OriginalFileType, DtdSettingsFile and MessageView come after Close even
		/// though their ids are lower. This position is their vtable slot.
		/// </summary>
		[DispId(11)]
		Selection Selection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(12)]
		teOriginalFileType OriginalFileType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; }

		[DispId(13)]
		DtdSettingsFile DtdSettingsFile { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(14)]
		MessageView MessageView { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void Verify();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void SaveBilingualCopyAs([In][MarshalAs(UnmanagedType.BStr)] string FileName);

		/// <summary>
		/// FilterDefinition sits between the two copy methods for the same reason: slot order, not
		/// id order.
		/// </summary>
		[DispId(15)]
		IFilterDefinition FilterDefinition { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void SaveTtxCopyAs([In][MarshalAs(UnmanagedType.BStr)] string FileName);
	}

	/// <summary>
	/// This describes one DTD settings file. All of its members are read-only.
	/// </summary>
	[ComImport]
	[Guid("073EA2CE-B40D-11D4-87CB-00B0D0777F8B")]
	[TypeLibType(4304)]
	public interface IDtdSettingsFile
	{
		/// <summary>
		/// IDtdSettingsFile keeps the same dual layout. Its seven read-only properties take DispIds
		/// 1 to 7 in declaration order.
		/// </summary>
		[DispId(1)]
		string File { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(2)]
		string DescriptiveName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(3)]
		string RootElement { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(4)]
		Application Application { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(5)]
		DtdSettingsFiles Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(6)]
		bool IsInUse { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; }

		[DispId(7)]
		string ExternalPreviewerCommand { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
	}
}
