// Stand-in for the native TM file-services engine's update task (coclass
// Drarovex.Interop.TMFileServices.UpdateTmTaskClass). It puts the translated units of each
// bilingual document into the translation memory opened for writing: new source texts are added,
// changed translations replace the old ones.
namespace Drarovex.Interop.TMFileServices
{
    public class UpdateTmTaskClass : FileServicesTask, IUpdateTmTask, UpdateTmTask
    {
        public UpdateTmTaskClass()
            : base(tmfsFileService.tmfsFileServiceUpdateTm)
        {
        }

        internal override void Process(TaskDocument document, TaskRun run)
        {
            TranslationMemoryFile memory = RequireTranslationMemory();
            BilingualDocument file = BilingualDocument.Read(document.FileName);
            foreach (Segment segment in file.Segments)
            {
                if (!segment.IsTranslated)
                    continue;
                switch (memory.AddOrUpdate(segment.Source, segment.Target, file.TargetLanguage))
                {
                    case UpdateResult.Added:
                        document.Count(tmfsFileService.tmfsFileServiceUpdateTm, (int)tmfsUpdateTmCategory.tmfsUpdateTmAdded, segment.Source);
                        break;
                    case UpdateResult.Updated:
                        document.Count(tmfsFileService.tmfsFileServiceUpdateTm, (int)tmfsUpdateTmCategory.tmfsUpdateTmUpdated, segment.Source);
                        break;
                    default:
                        document.Total(tmfsFileService.tmfsFileServiceUpdateTm).Add(segment.Source);
                        break;
                }
            }
        }
    }
}
