/*
 * Declares an IUnknown-only COM interface that stores and returns four integers. Because it has no
 * DispIds, its methods are bound by vtable position and must stay in this order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	[TypeLibType((short)256), Guid("87C8D4A3-449C-4FEF-A89D-A0BC7701B0CD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IRunStatus
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetParameters([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
	}
}
