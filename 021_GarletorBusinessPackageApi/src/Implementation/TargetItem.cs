/*
 * Target-language counterpart of a source item. It inherits file references and language from Item
 * and adds word-count information.
 */
namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Summary description for TargetItem.
    /// </summary>
    public class TargetItem : Item, ITargetItem
    {
        #region private
        private Package _package;
        private Xml.TargetItem _targetItemXml;
        private WordCountInformation _wordcountinformation;
        #endregion

        public TargetItem(Package package, Xml.TargetItem targetItemXml) : base(package, targetItemXml)
        {           
            _package = package;
            _targetItemXml = targetItemXml;
            // The word-count information is wrapped once here, so WordCounts always returns the
            // same object for this item.
            _wordcountinformation = Factory.CreateWordCountInformation(targetItemXml.WordCountInformation);
        }

        #region ITargetItem

        public IWordCountInformation WordCounts
        {
            get
            {
                return _wordcountinformation;
            }
        }
        #endregion
    }
}
