/*
 * Exposes a word count record held in an XML-serializable object. Every property reads and writes
 * that object directly, so changes show up in what it serializes. Fuzzy match bands take two
 * steps: SetBands sizes both arrays to the band count and copies the lower percentages, then
 * SetFuzzyWordCount fills one count per band index.
 */
using System.Xml;

namespace Garletor.Business.PackageApi.Implementation
{
   public class WordCountInformation : IWordCountInformation
   {
      private Xml.WordCountInformation _wordCountInfoXml;

      public WordCountInformation(Xml.WordCountInformation wordCountInfoXml)
      {
         _wordCountInfoXml = wordCountInfoXml;
      }

      /// <summary>
      /// Both arrays are replaced, so earlier fuzzy counts are lost and MatchesFuzzy restarts at
      /// zeros. For example, bands {95,85,75} give LowerMatchPercentage {95,85,75} and MatchesFuzzy
      /// {0,0,0}.
      /// </summary>
      public void SetBands(int[] LowerPercentage)
      {
         _wordCountInfoXml.LowerMatchPercentage = new int[LowerPercentage.Length];
         _wordCountInfoXml.MatchesFuzzy = new int[LowerPercentage.Length];

         for(int i=0; i< LowerPercentage.Length; i++)
         {
            _wordCountInfoXml.LowerMatchPercentage[i] = LowerPercentage[i];
         }
      }

      /// <summary>
      /// Call this after SetBands. Before that, the array may still be null, and an index outside 0
      /// to band count minus 1 makes the array access throw.
      /// </summary>
      public void SetFuzzyWordCount(int index, int Wordcount)
      {
            _wordCountInfoXml.MatchesFuzzy[index] = Wordcount;
      }

      public int Repetitions
      {
         get { return _wordCountInfoXml.Repetitions; }
         set { _wordCountInfoXml.Repetitions = value; }
      }

      public int MatchesContextTm
      {
         get { return _wordCountInfoXml.MatchesContextTm; }
         set { _wordCountInfoXml.MatchesContextTm = value; }
      }

      public int Matches100
      {
         get { return _wordCountInfoXml.Matches100; }
         set { _wordCountInfoXml.Matches100 = value; }
      }

      /// <summary>
      /// Returns the stored array itself, so callers can change its elements even though there is
      /// no setter.
      /// </summary>
      public int[] MatchesFuzzy
      {
         get { return _wordCountInfoXml.MatchesFuzzy; }
      }

      public int[] LowerMatchPercentage
      {
         get { return _wordCountInfoXml.LowerMatchPercentage; }
      }

      public int Untranslated
      {
         get { return _wordCountInfoXml.Untranslated; }
         set { _wordCountInfoXml.Untranslated = value; }
      }

      public int Confirmed
      {
         get { return _wordCountInfoXml.Confirmed; }
         set { _wordCountInfoXml.Confirmed = value; }
      }

      public int Total
      {
         get { return _wordCountInfoXml.Total; }
         set { _wordCountInfoXml.Total = value; }
      }

   }
}
