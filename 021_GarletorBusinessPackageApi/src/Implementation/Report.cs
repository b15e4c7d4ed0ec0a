/*
 * Wraps a serialized report entry that links to a package file by Guid and carries a language
 * code. Both are exposed through the report interface.
 */
using System;
using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi.Implementation
{
	/// <summary>
	/// Summary description for Report.
    /// </summary>
    public class Report : PackageObject, IReport
    {
        #region private
        private Package _package;
        private Xml.LocalFile _reportXml;
        #endregion

		internal Report(Package package, Xml.LocalFile xmlReport) : base(package, xmlReport)
        {
            _package = package;
            _reportXml = xmlReport;
        }

        #region IReport Members

        public IPackageFile PackageFile 
        {		
            get
            {
                PackageFile packageFileConvert;
                // Returns the first package file whose Guid matches the stored link, or null if
                // none matches.
                foreach(IPackageFile packageFile in Package.Files)
                {
                    packageFileConvert = (PackageFile)packageFile;
                    if (packageFileConvert.Guid.CompareTo(_reportXml.FileGuid) == 0) 
                    {
                        return packageFileConvert;
                    }
                }
                return null;
            }
        }
        
        /// <summary>
        /// Each read builds a new Language from the stored code, so changing the returned object
        /// does not change the record. Only the setter stores a value, and it stores just the
        /// IsoCode.
        /// </summary>
        public Language LangInfo
        {
            get
            {
                //new instance
                return new Language(_reportXml.Language);               
            }
            set
            {
                _reportXml.Language = value.IsoCode;
            }
        }
        #endregion
    }
}
