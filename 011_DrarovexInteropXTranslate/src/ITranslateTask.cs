/*
 * Dispatch interface for a translate task whose one operation, Execute, takes no arguments and
 * returns nothing.
 */
namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("D4FE6609-037B-4D46-8BDD-6626246B407C"), TypeLibType((short) 0x10d0), ComImport]
    public interface ITranslateTask
    {
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        void Execute();
    }
}
