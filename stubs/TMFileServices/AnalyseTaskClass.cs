// Stand-in for the native TM file-services engine's analyse task (coclass
// Drarovex.Interop.TMFileServices.AnalyseTaskClass). It sorts the segments of each document
// against the open translation memory: already translated, repeated within the run, then by the
// best match value in bands (100%, 95-99%, 85-94%, 75-84%, 50-74%, no match).
namespace Drarovex.Interop.TMFileServices
{
    public class AnalyseTaskClass : FileServicesTask, IAnalyseTask, AnalyseTask
    {
        public AnalyseTaskClass()
            : base(tmfsFileService.tmfsFileServiceAnalyse)
        {
        }

        internal override void Process(TaskDocument document, TaskRun run)
        {
            TranslationMemoryFile memory = RequireTranslationMemory();
            foreach (Segment segment in BilingualDocument.Read(document.FileName).Segments)
            {
                tmfsAnalyseCategory category;
                if (segment.IsTranslated)
                {
                    category = tmfsAnalyseCategory.tmfsAnalyseXTranslated;
                }
                else if (run.IsRepetition(segment.Source))
                {
                    category = tmfsAnalyseCategory.tmfsAnalyseRepeated;
                }
                else
                {
                    Match match = memory.Lookup(segment.Source);
                    category = (tmfsAnalyseCategory)MatchBand(match == null ? 0 : match.Score);
                }
                document.Count(tmfsFileService.tmfsFileServiceAnalyse, (int)category, segment.Source);
            }
        }
    }
}
