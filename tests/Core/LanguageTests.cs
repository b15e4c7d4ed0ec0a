using System.Collections.Generic;
using Garletor.Core.Globalization;
using Xunit;

namespace Garletor.Tests.Core
{
	public class LanguageTests
	{
		[Fact]
		public void IsoCodeAndLcidMapBothWays()
		{
			// The code may use an underscore and lower case; IsoCode gives it back as "de-DE".
			Language fromCode = new Language("de_de");
			Language fromLcid = new Language(0x0407);

			Assert.Equal(0x0407, fromCode.Lcid);
			Assert.Equal("de-DE", fromCode.IsoCode);
			Assert.Equal("de-DE", fromLcid.IsoCode);
			Assert.True(fromCode.IsValid);
			// Languages are dictionary keys, e.g. the master termbase indexes.
			Dictionary<Language, string> indexes = new Dictionary<Language, string>();
			indexes[fromCode] = "German";
			// Equality and hashing follow the language, not the instance, so a key stored from the
			// code is found from the LCID.
			Assert.Equal("German", indexes[fromLcid]);
			Assert.False(fromCode.Equals(new Language("de-AT")));
		}

		[Fact]
		public void UnknownCodeGivesInvalidLanguage()
		{
			// An unknown code keeps its text but gets LCID 0 and is not valid.
			Language unknown = new Language("xx-YY");

			Assert.False(unknown.IsValid);
			Assert.Equal(0, unknown.Lcid);
			Assert.Equal("xx-YY", unknown.IsoCode);
			Assert.False(new Language(Language.LangId.Global).IsValid);
			// A null code gives an empty IsoCode, not null.
			Assert.Equal("", new Language((string)null).IsoCode);
			Assert.Equal("", Language.GetEnglishLanguageNameFromLcid(0));
		}

		[Fact]
		public void LicensedLanguageCodeExpandsToAllItsLcids()
		{
			Assert.Equal("de", Language.GetLanguageCode(0x07));
			Assert.Null(Language.GetLanguageCode(0));

			// 0x07 is the low byte of both 0x0407 and 0x0807, so both are returned; 0x0409 has
			// another low byte and is left out.
			int[] lcids = Language.GetLcids(0x07);
			Assert.Contains(0x0407, lcids);
			Assert.Contains(0x0807, lcids);
			Assert.DoesNotContain(0x0409, lcids);
		}

		[Fact]
		public void NamesAndCountingFollowTheLanguage()
		{
			Assert.Equal("German (Germany)", Language.GetEnglishLanguageNameFromLcid(0x0407));
			Assert.Equal("Japanese (Japan)", new Language("ja-JP").GetEnglishLanguageNameFromLcid());
			Assert.True(new Language("ja-JP").UsesCharacterCounts());
			Assert.False(new Language("de-DE").UsesCharacterCounts());
		}
	}
}
