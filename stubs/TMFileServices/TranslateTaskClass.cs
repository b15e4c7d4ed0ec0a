// Stand-in for the native TM file-services engine's pre-translation task (coclass
// Drarovex.Interop.TMFileServices.TranslateTaskClass). Untranslated text with a match of at least
// Settings.MinimumMatchValue in the open translation memory becomes a translation unit, and units
// whose source has a 100% match with another translation get that translation. A bilingual .ttx
// is written in place, another file into <file>.ttx beside it.
using System.Collections.Generic;

namespace Drarovex.Interop.TMFileServices
{
    public class TranslateTaskClass : FileServicesTask, ITranslateTask, TranslateTask
    {
        public TranslateTaskClass()
            : base(tmfsFileService.tmfsFileServiceTranslate)
        {
        }

        internal override void Process(TaskDocument document, TaskRun run)
        {
            const tmfsFileService service = tmfsFileService.tmfsFileServiceTranslate;
            TranslationMemoryFile memory = RequireTranslationMemory();
            BilingualDocument file = BilingualDocument.Read(document.FileName);
            List<KeyValuePair<Segment, Match>> translations = new List<KeyValuePair<Segment, Match>>();
            foreach (Segment segment in file.Segments)
            {
                Match match = memory.Lookup(segment.Source);
                if (segment.IsTranslated)
                {
                    if (match != null && match.Score == 100 && match.Target != segment.Target)
                    {
                        translations.Add(new KeyValuePair<Segment, Match>(segment, match));
                        document.Count(service, (int)tmfsTranslateCategory.tmfsTranslateUpdated, segment.Source);
                    }
                    else
                    {
                        document.Total(service).Add(segment.Source);
                    }
                }
                else if (match != null && match.Score >= Settings.MinimumMatchValue)
                {
                    translations.Add(new KeyValuePair<Segment, Match>(segment, match));
                    document.Count(service, (int)tmfsTranslateCategory.tmfsTranslateTranslated, segment.Source);
                }
                else
                {
                    document.Count(service, (int)tmfsTranslateCategory.tmfsTranslateXTranslated, segment.Source);
                }
            }
            if (translations.Count > 0)
            {
                file.Apply(translations, memory.TargetLanguage);
                file.Save();
            }
        }
    }
}
