namespace Drarovex.Filters.PlugIns.OfficeCore
{
    public class FormattingTagMerger : FormattingBase
    {
        #region helper methods

        /// <summary>
        /// Max number of layers. Something like the recursion depth. This depends on what type of tagTagMerger is used.
        /// </summary>
        protected override void SetLayerCount()
        {
            // With 2, merging begins at the second nested formatting level, and at most two merged
            // tags are open at once.
            mLayerCount = 2;
        }

        #endregion
    }
}
