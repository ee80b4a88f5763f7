using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void FirstLaunchOpensTheMainMenuWithDefaults()
	{
		Play.Launch();
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());
		Assert.NotNull(GameObject.FindWithTag("MainMenu"));
		Assert.True(UserPrefs.isSound && UserPrefs.isMusic);
		Assert.Equal(1, UserPrefs.unlockLevelsArrays[0]);
	}

	[Fact]
	public void SavedProgressSurvivesARestart()
	{
		string folder = Play.Launch();
		UserPrefs.totalCoins = 750;
		UserPrefs.unlockLevelsArrays[0] = 4;
		UserPrefs.LevelsStars[2] = 3;
		UserPrefs.isMusic = false;
		UserPrefs.Save();
		Play.Launch(folder);
		Assert.Equal(750, UserPrefs.totalCoins);
		Assert.Equal(4, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(3, UserPrefs.LevelsStars[2]);
		Assert.False(UserPrefs.isMusic);
	}
}
