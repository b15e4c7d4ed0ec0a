/*
 * Represents a source document in a project. On top of the file references inherited from Item, it
 * holds a list of target items and a link to a content type. New target items are appended to the
 * source item's serialized record and wrapped by the factory. Loading goes through LoadTargetItem,
 * which wraps an existing entry without appending it. The content type is stored as a Guid and
 * looked up across all organizations and their configurations; the result is cached until the
 * setter changes the Guid.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Implementation
{
    /// <summary>
    /// Summary description for SourceItem.
    /// </summary>
    public class SourceItem : Item, ISourceItem
    {
        #region private
        private Package _package; 
        private Xml.SourceItem _sourceItemXml;
        private ContentType _contentType;
        /// <summary>
        /// Filled only by AddTargetItem and LoadTargetItem; it is never rebuilt from the record.
        /// </summary>
        private List<TargetItem> _targetItems = new List<TargetItem>();
        #endregion

        internal SourceItem(Package package, 
            Xml.SourceItem sourceItemXml) : base(package, sourceItemXml)
        {
            _package = package;
            _sourceItemXml = sourceItemXml;
        }

        #region ISourceItem 
        /// <summary>
        /// Has to be called after adding a sourceitem.
        /// </summary>
        public ITargetItem AddTargetItem(string Name, string fileName, string Path)
        {
            // Target files are added to the package with the TargetFile role.
            IPackageFile packageFile = _package.AddFile(fileName, Path, FileRole.TargetFile);
            return AddTargetItem(Name, packageFile);
        }

        public ITargetItem AddTargetItem(string Name, IPackageFile targetFile)
        {
            Xml.TargetItem targetItemXml = new Xml.TargetItem();
            targetItemXml.Name = Name;
            targetItemXml.Guid = System.Guid.NewGuid();

            // The record is updated before the wrapper is created and before the file link is
            // added. AddFile therefore writes its FileRef into the same target entry that will be
            // saved.
            _sourceItemXml.TargetItems.Add(targetItemXml);
       
            TargetItem targetItem = Factory.CreateTargetItem(_package, targetItemXml);
            // The file is only referenced here; TargetItem.Files returns it only if the file is in
            // the package.
            targetItem.AddFile(targetFile);
            _targetItems.Add(targetItem);
            return targetItem;
        }

        #region internal methods
        /// <summary>
        /// Used while loading: the record already holds this target, so it is not appended again.
        /// </summary>
        internal TargetItem LoadTargetItem(Xml.TargetItem xmlTargetItem)
        {
            TargetItem targetItem = Factory.CreateTargetItem(_package, xmlTargetItem);
            _targetItems.Add(targetItem);
            return targetItem;
        }
        #endregion

        #region Properties
        public ITargetItem[] TargetItems
        {
            get
            {
                return _targetItems.ToArray();
            }
        }

        //if no content type matches, null is returned
        public IContentType ContentType
        {
            get
            {
                // If no content type matches, the cache stays null and the full search runs again
                // on every read.
                if( _contentType == null )
                {
                    Guid contentTypeGuid = _sourceItemXml.ContentTypeGuid;
                    foreach(Organization organization in _package.Organizations)
                    {
                        foreach(Configuration configuration in organization.Configurations)
                        {
                            foreach(ContentType contentType in configuration.ContentTypes)
                            {
                                if(contentType.Guid.CompareTo(contentTypeGuid) == 0)
                                {
                                    _contentType = contentType;
                                    // This break leaves only the innermost loop. Other
                                    // configurations and organizations are still searched, and a
                                    // later match overwrites the cache, so with duplicate Guids
                                    // the last match is kept.
                                    break;
                                }
                            }
                        }

                    }                    
                }
                return _contentType;
            }

            // A null value throws before the cache is cleared.
            set
            {
                // The setter writes the Guid and clears _contentType, so the next read looks it up again.
                _sourceItemXml.ContentTypeGuid = value.Guid;
                _contentType = null;
            }
        }
        #endregion

        #endregion
    }
}
