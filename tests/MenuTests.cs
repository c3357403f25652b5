/*
 * Exercises the title menu, stage selection and the saved stage and sound settings by issuing host
 * command lines and checking object activity, loaded level names and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void SavedProgress () {
		Fresh ();
		// 49 is stage 0 plus six chapters of eight, the stages that Next walks from 0 to 6-8.
		Assert.Equal (49, Data.StageMap.Count);
		Assert.Equal (1, Data.StageMap ["0"]);
		Assert.Equal (0, Data.StageMap ["6-8"]);
		Assert.Equal ("0", Data.Current_Stage);
		Assert.Equal (1, Data.Sound);
		Data.Save ("1-2");
		Data.Save ("1-1");
		Data.Save ("1-2");
		// After saving 1-2, 1-1 and 1-2, the expected current stage is 1-1, not the last one
		// saved.
		Assert.Equal ("1-1", Data.Current_Stage);
		Assert.Equal ("1-1", PlayerPrefs.GetString ("Current_Stage"));
		Assert.False (Data.GetLight ("star"));
		PlayerPrefs.SetInt ("star", 1);
		Assert.True (Data.GetLight ("star"));
		// Progress is expected to survive a host restart, which builds every object anew.
		Host.Start ();
		Assert.Equal (1, Data.StageMap ["1-2"]);
		Assert.Equal ("1-1", Data.Current_Stage);
	}

	[Fact]
	public void TitleMenu () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetString ("Current_Stage", "1-3");
		Host.Start ();
		Do ("click Menu/Select");
		Assert.True (Playing ("game"));
		Assert.True (Active ("Menu/Select/SelectC"));
		Assert.False (Active ("Menu/Thanks/ThanksC"));
		Do ("click Menu/Thanks");
		Assert.False (Active ("Menu/Select/SelectC"));
		Assert.True (Active ("Menu/Thanks/ThanksC"));
		// Select followed by Sound is expected to leave both panels closed.
		Do ("click Menu/Select", "click Menu/Sound");
		Assert.False (Active ("Menu/Select/SelectC"));
		Assert.False (Active ("Menu/Thanks/ThanksC"));
		// One frame is waited because a level load takes effect only at the end of a frame.
		Do ("click Menu/Start", "wait 1");
		Assert.Equal ("1-3", Application.loadedLevelName);
	}

	[Fact]
	public void StageSelect () {
		Fresh ("2-1", "2-2", "3-1");
		Do ("click Menu/Select", "wait 1");
		Assert.True (Active (Chapters + "2"));
		Assert.True (Active (Chapters + "3"));
		Assert.False (Active (Chapters + "1"));
		Do ("click " + Chapters + "2");
		Assert.True (Active (Chapters + "2/2"));
		Assert.False (Active (Chapters + "2/3"));
		Do ("click " + Chapters + "3");
		Assert.False (Active (Chapters + "2/1"));
		Assert.True (Active (Chapters + "3/1"));
		Do ("click " + Chapters + "3/1", "wait 1");
		Assert.Equal ("3-1", Application.loadedLevelName);
	}

	[Fact]
	public void ChapterZeroLoadsStageZero () {
		Fresh ();
		Do ("click Menu/Select", "click " + Chapters + "0", "wait 1");
		Assert.Equal ("0", Application.loadedLevelName);
	}

	[Fact]
	public void SoundSetting () {
		Fresh ();
		Do ("click Menu/Sound", "wait 1");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal ("SOUND:OFF", Find ("Menu/Sound").GetComponent<UILabel> ().text);
		Host.Start ();
		Assert.Equal (0, Data.Sound);
		// The volume is forced back to 1, and the next frame is expected to bring it back to 0
		// from the saved setting.
		AudioListener.volume = 1;
		Do ("wait 1");
		Assert.Equal (0f, AudioListener.volume);
		Do ("click UI/Restart_Button", "click UI/Restart_Button/Sound", "wait 1");
		Assert.Equal (1, Data.Sound);
		Assert.Equal (1f, AudioListener.volume);
		Assert.Equal ("SOUND:ON", Find ("UI/Restart_Button/Sound").GetComponent<UILabel> ().text);
	}
}
