/*
 * Holds word counts in the form written to XML. The scalar counts map to lowercase attributes
 * through XmlSerializer attributes. The two arrays carry no attribute, so they follow the
 * serializer's default element handling. The Implementation wrapper reads and writes these
 * properties directly.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Xml
{
   public class WordCountInformation
   {
      private int _repetitions;
      private int _matchesContextTm;
      private int _matches100;
      private int _untranslated;
      private int _confirmed;
      private int _total;
      /// <summary>
      /// Both arrays stay null until set, so a new record has no fuzzy data. The wrapper sizes both
      /// to the same length, so entry i of each describes the same band.
      /// </summary>
      private int[] _lowerMatchPercentage = null;
      private int[] _matchesFuzzy = null;

      [XmlAttribute(AttributeName = "repetitions")]
      public int Repetitions
      {
         get { return _repetitions; }
         set { _repetitions = value; }
      }

      [XmlAttribute(AttributeName = "matchescontexttm")]
      public int MatchesContextTm
      {
         get { return _matchesContextTm; }
         set { _matchesContextTm = value; }
      }

      [XmlAttribute(AttributeName = "matches100")]
      public int Matches100
      {
         get { return _matches100; }
         set { _matches100 = value; }
      }

      [XmlAttribute(AttributeName = "untranslated")]
      public int Untranslated
      {
         get { return _untranslated; }
         set { _untranslated = value; }
      }

      [XmlAttribute(AttributeName = "confirmed")]
      public int Confirmed
      {
         get { return _confirmed; }
         set { _confirmed = value; }
      }

      [XmlAttribute(AttributeName = "total")]
      public int Total
      {
         get { return _total; }
         set { _total = value; }
      }

      /// <summary>
      /// Each element holds the lower match percentage of one band, in the order given to the
      /// wrapper's SetBands.
      /// </summary>
      public int[] LowerMatchPercentage
      {
         get { return _lowerMatchPercentage; }
         set { _lowerMatchPercentage = value; }
      }

      public int[] MatchesFuzzy
      {
         get { return _matchesFuzzy; }
         set { _matchesFuzzy = value; }
      }

   } //WordCountInformation
}
