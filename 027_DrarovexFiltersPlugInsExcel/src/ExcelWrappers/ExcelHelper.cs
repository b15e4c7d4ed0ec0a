using Drarovex.Filters.PlugIns.Excel.EDocElements;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    internal class ExcelHelper
    {
        /// <summary>
        /// The inside of a block: the block without its start and end tag. A block that does not
        /// start and end with tags is returned as it is.
        /// </summary>
        internal static EDocElementCollection GetInternalCollection(EDocElementCollection block)
        {
            EDocElementCollection inner = new EDocElementCollection();
            int count = block.Count;
            bool hasOuterTags = count >= 2 && block[0].IsStartTag() && block[count - 1].IsEndTag();
            for (int i = hasOuterTags ? 1 : 0; i < (hasOuterTags ? count - 1 : count); i++)
            {
                inner.Add(block[i]);
            }
            return inner;
        }
    }
}
