// The gameplay panels that SubMenuManager opens from Resources: pause (LevelExit), level complete, level failed.
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;
using static Example.PlayBuild;

namespace Example
{
	public static partial class GameplayScene
	{
		/// <summary>
		/// SubMenuManager reaches these only by their Resources path, so each path string must stay
		/// as written.
		/// </summary>
		static void RegisterPanels()
		{
			Host.Prefab("uGUIMenus/LevelExit", LevelExitPanel);
			Host.Prefab("uGUIMenus/LevelComplete", LevelCompletePanel);
			Host.Prefab("uGUIMenus/LevelFail", LevelFailPanel);
		}

		/// <summary>
		/// The backing Image is disabled; the resume button also calls Resume on whichever Radar is
		/// live at click time, found by type, pairing with the Radar.Pause that the HUD pause
		/// button calls.
		/// </summary>
		static GameObject LevelExitPanel()
		{
			GameObject panel = Canvas("LevelExit", "LevelExit");
			panel.AddComponent<Image>().enabled = false;
			LevelExitListener l = panel.AddComponent<LevelExitListener>();
			GameObject main = Obj("MainPanel", panel);
			// LevelExitListener holds the main panel's Animator as MainPanel.
			l.MainPanel = main.AddComponent<Animator>();
			Txt("Title", main, "Paused");
			l.ObjectiveText = Txt("ObjectiveText", main);
			l.btn_resume = Btn("btn_Resume", main, l, "OnResumeButtonClick");
			Also(l.btn_resume, typeof(Radar), "Resume");
			l.btn_restart = Btn("btn_Restart", main, l, "onRetryBtnClick");
			l.btn_Home = Btn("btn_Home", main, l, "onHomeBtnClick");
			// Resume, restart and home are passed to Rect; the sound and music buttons are not.
			Rect(l.btn_resume.gameObject);
			Rect(l.btn_restart.gameObject);
			Rect(l.btn_Home.gameObject);
			// Sound and music buttons are tagged btnSound and btnMusic as well as wired to
			// SetSound and SetMusic.
			Btn("btnSound", main, l, "SetSound").gameObject.tag = "btnSound";
			Btn("btnMusic", main, l, "SetMusic").gameObject.tag = "btnMusic";
			return panel;
		}

		static GameObject LevelCompletePanel()
		{
			GameObject panel = Canvas("LevelComplete", "LevelComplete");
			LevelCompleteListener l = panel.AddComponent<LevelCompleteListener>();
			Txt("Title", panel, "Level complete");
			l.LeftStar = Star("LeftStar", panel);
			l.MiddleStar = Star("MiddleStar", panel);
			l.RightStar = Star("RightStar", panel);
			l.TimeText = Txt("TimeText", panel);
			l.MaxSpeed = Txt("MaxSpeed", panel);
			l.LevelReward = Txt("LevelReward", panel);
			l.TotalCash = Txt("TotalCash", panel);
			l.btnNext = Btn("btn_Next", panel, l, "onNextBtnClick");
			l.btn_Home = Btn("btn_Home", panel, l, "onHomeBtnClick");
			l.btn_retry = Btn("btn_Retry", panel, l, "onRetryBtnClick");
			// Only home and retry are passed to Rect here; the next button is stored but left out.
			Rect(l.btn_Home.gameObject);
			Rect(l.btn_retry.gameObject);
			return panel;
		}

		// a star image, shown and animated by StarsPerLevel
		static Image Star(string name, GameObject panel)
		{
			Image star = Img(name, panel);
			star.enabled = false;
			star.gameObject.AddComponent<Animator>();
			return star;
		}

		static GameObject LevelFailPanel()
		{
			GameObject panel = Canvas("LevelFail", "LevelFail");
			// The listener stores none of these buttons; each reaches it only through its Click.
			LevelFailListener l = panel.AddComponent<LevelFailListener>();
			Txt("Title", panel, "Level failed");
			Btn("btn_Home", panel, l, "onHomeBtnClick");
			Btn("btn_Retry", panel, l, "onRetryBtnClick");
			Btn("btn_Skip", panel, l, "onSkipBtnClick");
			Btn("btn_Upgrade", panel, l, "onUpgradeBtnClick");
			return panel;
		}
	}
}
