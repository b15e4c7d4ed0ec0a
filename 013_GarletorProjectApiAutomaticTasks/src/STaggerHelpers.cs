// The S-Tagger helpers that STagVerificationTask runs on FrameMaker and Interleaf files: each
// verifies the file's S-Tags with the S-Tagger's verifier (STF, STI) and names its report.

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>Verifies the S-Tags of FrameMaker files.</summary>
    public class STaggerFHelper
    {
        private readonly string _workingFolder;

        public STaggerFHelper(string workingFolder, string settingsFolder)
        {
            _workingFolder = workingFolder;
            STF = new STaggerVerifier();
        }

        public STaggerVerifier STF { get; private set; }

        /// <summary>The RTF report of the last verification.</summary>
        public string VerifierFilename { get; private set; }

        public STaggerVerifierState VerifySTags(IExecutingTaskFile executingTaskFile)
        {
            VerifierFilename = STaggerVerifier.ReportPath(_workingFolder, executingTaskFile.TranslatableFile.LocalFilePath);
            return STF.Verify(executingTaskFile.TranslatableFile.LocalFilePath, VerifierFilename);
        }

        public void Release()
        {
            STF = null;
        }
    }

    /// <summary>Verifies the S-Tags of Interleaf files (ASCII or document exports).</summary>
    public class STaggerIHelper
    {
        private readonly string _workingFolder;

        public STaggerIHelper(string workingFolder, string settingsFolder)
        {
            _workingFolder = workingFolder;
            STI = new STaggerVerifier();
        }

        public STaggerVerifier STI { get; private set; }

        public string VerifierFilename { get; private set; }

        public STaggerVerifierState VerifySTags(IExecutingTaskFile executingTaskFile, bool isDoc)
        {
            VerifierFilename = STaggerVerifier.ReportPath(_workingFolder, executingTaskFile.TranslatableFile.LocalFilePath);
            return STI.Verify(executingTaskFile.TranslatableFile.LocalFilePath, VerifierFilename);
        }

        public void Release()
        {
            STI = null;
        }
    }
}
