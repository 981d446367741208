using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataManagerTests : GameTest
{
	[Fact]
	public void OptionsAndTheClearRecordSurviveARestart()
	{
		GameObject managers = new GameObject("Managers", typeof(AchievementManager), typeof(DataManager));
		managers.GetComponent<AchievementManager>().Init();
		DataManager data = managers.GetComponent<DataManager>();
		data.Init();

		data.SaveOption(1, 1, 0.25f, 0.75f, 3);
		DataManager.OutGameSaveData record = data.GetLoadOutGameData();
		record.clearGameCount = 2;
		record.AchievementList[6].clear = true;
		data.SaveOutGameData(record);

		PlayerPrefs.Reload();
		int resolution = 0, windowed = 0, language = 0;
		float music = 0f, sound = 0f;
		data.LoadOption(ref resolution, ref windowed, ref music, ref sound, ref language);
		Assert.Equal((1, 1, 0.25f, 0.75f, 3), (resolution, windowed, music, sound, language));
		DataManager.OutGameSaveData loaded = data.GetLoadOutGameData();
		Assert.Equal(2, loaded.clearGameCount);
		Assert.Equal(24, loaded.AchievementList.Count);
		Assert.True(loaded.AchievementList[6].clear);
		Assert.Equal("A_7", loaded.AchievementList[6].id);
	}
}
