// Saved progress survives a restart.
using Xunit;

public class SavedProgressTests
{
	[Fact]
	public void CoinsUnlocksStarsSkinsQuestsAndSettingsSurviveARestart()
	{
		// The folder this first launch creates is kept, so the second launch reads back what Save
		// wrote there rather than starting from empty data.
		string folder = Play.Launch();
		UserPrefs.totalCoins = 750;
		UserPrefs.unlockLevelsArrays[0] = 4;
		UserPrefs.LevelsStars[2] = 3;
		UserPrefs.playerTextures[3] = true;
		UserPrefs.QuestCount[1] = true;
		UserPrefs.isMusic = false;
		UserPrefs.Save();
		Play.Launch(folder);
		Assert.Equal(750, UserPrefs.totalCoins);
		Assert.Equal(4, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(3, UserPrefs.LevelsStars[2]);
		Assert.True(UserPrefs.playerTextures[3]);
		Assert.True(UserPrefs.QuestCount[1]);
		Assert.False(UserPrefs.isMusic);
		// isSound is never set here, so it should come back true after the restart.
		Assert.True(UserPrefs.isSound);
	}
}
