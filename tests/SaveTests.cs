/*
 * Tests that PlayerPrefEncryption values survive a round trip without being stored as plain text,
 * and that deleting all data makes RanManager write its start date again; each test first calls
 * Begin to reset PlayerPrefs and statics.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SaveTests
{
	[Fact]
	public void ValuesRoundTripEncrypted()
	{
		Begin();
		PlayerPrefEncryption.SetString("s", "Chơi mới");
		PlayerPrefEncryption.SetInt("i", 2017);
		PlayerPrefEncryption.SetFloat("f", 0.25f);
		Assert.Equal("Chơi mới", PlayerPrefEncryption.GetString("s"));
		Assert.Equal(2017, PlayerPrefEncryption.GetInt("i"));
		Assert.Equal(0.25f, PlayerPrefEncryption.GetFloat("f", 1f));
		// The raw PlayerPrefs entry must be neither the plain digits nor Crypto.Encrypt of them.
		Assert.DoesNotContain("2017", PlayerPrefs.GetString("i"));
		Assert.NotEqual(PlayerPrefs.GetString("i"), Crypto.Encrypt("2017"));
		// Missing keys return the given default, otherwise empty or zero.
		Assert.Equal(7, PlayerPrefEncryption.GetInt("missing", 7));
		Assert.Equal("", PlayerPrefEncryption.GetString("missing"));
		Assert.Equal(0, PlayerPrefEncryption.GetInt("missing"));
		Assert.Equal(0f, PlayerPrefEncryption.GetFloat("missing"));
	}

	[Fact]
	public void DeletingAllDataLetsRanManagerWriteItsStartDateAgain()
	{
		Begin();
		PlayerPrefEncryption.SetInt(PreferenceConstant.MONTH, 9);
		PlayerPrefEncryption.deleteAllData();
		Assert.False(PlayerPrefs.HasKey(PreferenceConstant.MONTH));
		// With MONTH removed, constructing RanManager stores MONTH and DAY again.
		new RanManager();
		Assert.Equal(2, PlayerPrefEncryption.GetInt(PreferenceConstant.MONTH));
		Assert.Equal(6, PlayerPrefEncryption.GetInt(PreferenceConstant.DAY));
	}
}
