namespace Drarovex.Interop.Verifier
{
    using System;
    using System.Runtime.InteropServices;

    // The coclass interfaces and the events interface that the import's *Class declarations name and
    // that were missing from it (the usual type-library import shape).
    [ComImport, Guid("8292C1A7-97B0-11D5-808E-0008C72528F5"), CoClass(typeof(VerifierClass))]
    public interface Verifier : IVerifier, _IVerifierEvents_Event { }

    [ComImport, Guid("8292C1A3-97B0-11D5-808E-0008C72528F5"), CoClass(typeof(VerificationSettingsClass))]
    public interface VerificationSettings : IVerificationSettings { }

    [ComEventInterface(typeof(_IVerifierEvents), typeof(_IVerifierEvents_EventProvider)), TypeLibType((short) 16), ComVisible(false)]
    public interface _IVerifierEvents_Event
    {
        event _IVerifierEvents_OnProgressEventHandler OnProgress;
    }
}
