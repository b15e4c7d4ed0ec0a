/*
 * Wraps a COM collection of task results whose only member here is its enumerator, so results are
 * read with foreach. DispId -4 and the enumerator custom marshaler turn the server's IEnumVARIANT
 * into a .NET IEnumerator.
 */
namespace Drarovex.Interop.TMFileServices
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("7AC1D57D-6E61-4E55-B5B7-8824D5A8C9A0"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class TaskResultsClass : ITaskResults, TaskResults, IEnumerable
    {
        [TypeLibFunc((short) 1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}
