namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IWordCountInformation interface definition.
	/// </summary>
	public interface IWordCountInformation
	{
		/// <summary>
		///	Returns or sets the repetitions word count.
		/// </summary>
		int Repetitions { get; set; }
		/// <summary>
		/// Returns or sets the matches context TM word count.
		/// </summary>
		int MatchesContextTm { get; set; }
		/// <summary>
		///  Returns or sets the 100% matches word count.
		/// </summary>
		int Matches100 { get; set; }
		/// <summary>
		///  Returns an array of fuzzy matches word counts.
		/// </summary>
		int[] MatchesFuzzy { get; }
		/// <summary>
		/// Returns an array of lower match percentages.
		/// </summary>
		int[] LowerMatchPercentage { get; }
		/// <summary>
		/// Sets the fuzzy word count for the specified index to the specified word count.
		/// </summary>
		void SetFuzzyWordCount( int index, int Wordcount);
		/// <summary>
		/// Sets LowerMatchPercentage, but also resizes MatchesFuzzy array.
		/// </summary>
		void SetBands(int[] LowerPercentage);
		/// <summary>
		/// Returns or sets the untranslated word count.
		/// </summary>
		int Untranslated { get; set; }
		/// <summary>
		/// Returns or sets the confirmed word count.
		/// </summary>
		int Confirmed { get; set; }
		/// <summary>
		///  Returns or sets the total word count.
		/// </summary>
		int Total { get; set; }
	}
}
