// Stand-in for the native TM file-services engine's word-count task (coclass
// Drarovex.Interop.TMFileServices.WordCountTaskClass). It counts the segments, words and characters
// of each document: untranslated text, and translated units by their match value (units without
// one as already translated).
namespace Drarovex.Interop.TMFileServices
{
    public class WordCountTaskClass : FileServicesTask, IWordCountTask, WordCountTask
    {
        public WordCountTaskClass()
            : base(tmfsFileService.tmfsFileServiceWordCount)
        {
        }

        internal override void Process(TaskDocument document, TaskRun run)
        {
            foreach (Segment segment in BilingualDocument.Read(document.FileName).Segments)
            {
                tmfsWordCountCategory category;
                if (!segment.IsTranslated)
                    category = tmfsWordCountCategory.tmfsWordCountUntranslated;
                else if (segment.MatchPercent < 0)
                    category = tmfsWordCountCategory.tmfsWordCountXTranslated;
                else
                    category = (tmfsWordCountCategory)MatchBand(segment.MatchPercent);
                document.Count(tmfsFileService.tmfsFileServiceWordCount, (int)category, segment.Source);
            }
        }
    }
}
