/*
 * Data classes for termbase entries in package XML, built like the TM ones. A termbase maps
 * languages to index names, and the local or remote variants add file references or server
 * connections.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Garletor.Business.PackageApi.Xml
{
   public class Termbase : PackageObject
   {
      /// <summary>
      /// Starts as an empty list, so it is only null if a caller sets it that way.
      /// </summary>
      private List<TermbaseIndexMapping> _termbaseIndexMappings = new List<TermbaseIndexMapping>();

     public List<TermbaseIndexMapping> TermbaseIndexMappings
      {
          get { return _termbaseIndexMappings; }
          set { _termbaseIndexMappings = value; }
      }
   }

   public class LocalTermbase : Termbase
   {
      private List<FileRef> _localTermbaseFiles = new List<FileRef>();

      public List<FileRef> LocalTermbaseFiles
      {
         get{ return _localTermbaseFiles;}
         set{_localTermbaseFiles = value;}
      }
   }

   /// <summary>
   /// Pairs a language string with an index name. Both are plain strings, and neither is checked
   /// for form.
   /// </summary>
   public class TermbaseIndexMapping
   {
      string language;
      string index;

      public string Language
      {
         get{return language;}
         set{language=value;}
      }

      public string Index
      {
         get { return index; }
         set{index=value;}
      }
   }

   public class RemoteTermbase : Termbase
   {
      private List<RemoteConnection> _termbaseConnections = new List<RemoteConnection>();

      public List<RemoteConnection> TermbaseConnections
      {
         get{ return _termbaseConnections;}
         set{_termbaseConnections=value;}
      }
   }
}
