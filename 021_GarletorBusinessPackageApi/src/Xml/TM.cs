/*
 * Data classes for translation memory entries in package XML. A TM carries its language pairs, a
 * local TM adds file references, and a remote TM adds server connections, each described by name,
 * URL, default flag and Guid.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Xml
{
   public class TM : PackageObject
   {
      /// <summary>
      /// Each list starts empty rather than null, so callers can add to it at once. The setter lets
      /// a whole list be swapped in.
      /// </summary>
      private List<LanguagePair> _languagePairs = new List<LanguagePair>();

      public List<LanguagePair> LanguagePairs
      {
          get { return _languagePairs; }
          set { _languagePairs = value; }
      }
   }

   public class LocalTM : TM
   {
      private List<FileRef> _localTMFiles = new List<FileRef>();

      public List<FileRef> LocalTMFiles
      {
         get { return _localTMFiles; }
         set { _localTMFiles = value; }
      }
   }

   public class RemoteTM : TM
   {
      private List<RemoteConnection> _tmConnections = new List<RemoteConnection>();

      public List<RemoteConnection> TMConnections
      {
         get{ return _tmConnections;}
         set{_tmConnections = value;}
      }
   }

   /// <summary>
   /// Used by both remote TMs and remote termbases to describe one server connection.
   /// </summary>
   public class RemoteConnection
   {
      private string _name;
      private string _url;
      private bool _isDefault;
      private Guid _guid;

      public string Name
      {
         get{ return _name;}
         set{_name = value;}
      }

      public string Url
      {
         get{ return _url;}
         set{_url = value;}
      }

      public bool IsDefault
      {
         get{ return _isDefault;}
         set{_isDefault = value;}
      }

      public Guid Guid
      {
         get{ return _guid;}
         set{_guid = value;}
      }
   }
}
