// Stand-in for the verification plug-in interface library
// (Drarovex.Translation.Verification.VerificationPlugInInterfaces): the contracts that file
// verification plug-ins implement, as their callers and implementers use them.
using Drarovex.Interop.MessageCollection;

namespace Drarovex.Translation.Verification.VerificationPlugInInterfaces
{
    /// <summary>
    /// A plug-in that checks one file, given as its bilingual, target and source paths.
    /// </summary>
    public interface IVerificationPlugIn
    {
        bool IsFileSupported(string bilingualFilePath, string targetFilePath, string sourceFilePath);

        IMessages Verify(string bilingualFilePath, string targetFilePath, string sourceFilePath);
    }

    /// <summary>
    /// The form a COM verification plug-in offers: it fills the collection it is given.
    /// </summary>
    public interface ITeamworksVerificationPlugin
    {
        bool IsFileSupported(string bilingualFilePath, string targetFilePath, string sourceFilePath);

        void Verify(string bilingualFilePath, string targetFilePath, string sourceFilePath, Messages messages);
    }

    /// <summary>
    /// Implemented by plug-ins that check target files.
    /// </summary>
    public interface ITargetVerificationPlugin
    {
        bool IsTargetPlugin { get; }
    }
}
