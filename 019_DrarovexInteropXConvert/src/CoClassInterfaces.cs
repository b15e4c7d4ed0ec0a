namespace Drarovex.Interop.XConvert
{
    using System;
    using System.Runtime.InteropServices;

    // Coclass interfaces and the events interface that the import's *Class declarations name and
    // that were missing from it (the usual type-library import shape).
    [ComImport, Guid("3901FE3A-01AC-4EA9-AB2D-A39BD6669CA9"), CoClass(typeof(DrarovexTagFileClass))]
    public interface DrarovexTagFile : IDrarovexTagFile, _IDrarovexTagFileEvents_Event { }

    [ComImport, Guid("AB2AB41F-94EA-413A-BFC5-3F4A2E0FEFE2"), CoClass(typeof(DrarovexTagFormatterClass))]
    public interface DrarovexTagFormatter : IDrarovexTagFormatter, _IDrarovexTagFileEvents_Event { }

    [ComImport, Guid("A4CDD860-F12D-4C06-B138-3A8966516F21"), CoClass(typeof(FindFontClass))]
    public interface FindFont : IFindFont { }

    [ComEventInterface(typeof(_IDrarovexTagFileEvents), typeof(_IDrarovexTagFileEvents_EventProvider)), TypeLibType((short) 16), ComVisible(false)]
    public interface _IDrarovexTagFileEvents_Event
    {
        event _IDrarovexTagFileEvents_OnProgressEventHandler OnProgress;
    }
}
