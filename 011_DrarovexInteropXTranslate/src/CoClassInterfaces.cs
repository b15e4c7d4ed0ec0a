namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Runtime.InteropServices;

    // Coclass interface and events interface that TranslateTaskClass names and that were missing
    // from the import (the usual type-library import shape).
    [ComImport, Guid("D4FE6609-037B-4D46-8BDD-6626246B407C"), CoClass(typeof(TranslateTaskClass))]
    public interface TranslateTask : ITranslateTask, _ITranslateTaskEvents_Event { }

    [ComEventInterface(typeof(_ITranslateTaskEvents), typeof(_ITranslateTaskEvents_EventProvider)), TypeLibType((short) 16), ComVisible(false)]
    public interface _ITranslateTaskEvents_Event
    {
        event _ITranslateTaskEvents_OnProgressEventHandler OnProgress;
    }
}
