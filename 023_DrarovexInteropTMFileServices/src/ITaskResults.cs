/*
 * Exposes task results only as an enumeration. With no indexer or count, the set is read with
 * foreach, and each item comes back typed as object.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	[Guid("6317DDF1-26BA-44F6-B167-E585C53CF5A9"), TypeLibType(4304), ComImport]
	public interface ITaskResults : IEnumerable
	{
		[TypeLibFunc(1), MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}
