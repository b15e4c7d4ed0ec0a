/*
 * Wraps a LocalFile XML record inside a package and resolves it to the package's file by matching
 * GUIDs. The language is stored in the XML as an ISO code string and rebuilt as a new Language
 * object on each read.
 */
using System;
using System.Xml;

namespace Garletor.Business.PackageApi.Implementation
{
   public class ReferenceFile : PackageObject, IReferenceFile, IPackageObject
   {
      Package _package;
      Xml.LocalFile _referenceFileXml;

      internal ReferenceFile(Package package, Xml.LocalFile xmlReferenceFile)
       : base(package, xmlReferenceFile)
      {
         _package = package;
         _referenceFileXml = xmlReferenceFile;
      }

      public IPackageFile PackageFile
      {
         get
         {
            // Scans the package's files in order and returns the first whose Guid equals the
            // stored FileGuid, or null when none matches.
            foreach(PackageFile file in Package.Files)
            {
               if(file.Guid.CompareTo(_referenceFileXml.FileGuid) == 0)
               {
                  return file;
               }
            }

            return null;
         }
      }

      public Core.Globalization.Language LangInfo 
	  {
		  get { return new Core.Globalization.Language(_referenceFileXml.Language); }
		  set { _referenceFileXml.Language = value.IsoCode; }
	  }
   }
}
