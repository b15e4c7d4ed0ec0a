// Stand-in for the native TM file-services engine's cleanup task (coclass
// Drarovex.Interop.TMFileServices.CleanupTaskClass). It writes each bilingual .ttx document back
// in its original format, beside it under its name without ".ttx" (help.htm.ttx gives help.htm),
// and counts the units it cleaned.
namespace Drarovex.Interop.TMFileServices
{
    public class CleanupTaskClass : FileServicesTask, ICleanupTask, CleanupTask
    {
        public CleanupTaskClass()
            : base(tmfsFileService.tmfsFileServiceCleanup)
        {
        }

        internal override void Process(TaskDocument document, TaskRun run)
        {
            BilingualDocument file = BilingualDocument.Read(document.FileName);
            file.SaveOriginal();
            foreach (Segment segment in file.Segments)
            {
                if (segment.Unit != null)
                    document.Count(tmfsFileService.tmfsFileServiceCleanup, (int)tmfsCleanupCategory.tmfsCleanupCleaned, segment.Source);
            }
        }
    }
}
