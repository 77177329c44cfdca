using System;
using UnityEngine;

public enum episodeSelectionMenuState{
	show,
	wait,
	openEpisode,
	openMoreUnlockMenu,
	openPremiumPresentationMenu,
	returnMenu
}

[System.Serializable]
public class EpisodeSelectionMenu : MonoBehaviour
{
	private Menus menus;
	private episodeSelectionMenuState stateMenu;
	private int episodeNum;
	private int levelSelected;
	private string[] episodesArray;
	private GuiSprite[] levelsImage;
	private GuiSprite[] levelsEtatImage;
	private GuiSprite[] levelsBestImage;
	private Text[] levelsTitle;
	private Text[] levelsEpisodeTitle;
	private Text returnMenuButton;
	private Text titleText;

	public virtual void Start()
	{
		menus = (Menus)(gameObject.GetComponent("Menus"));
		stateMenu = episodeSelectionMenuState.show;
		episodeNum = LevelsManager.DefaultLevelsManager().getOpenEpisode();
		returnMenuButton = ((Text)(gameObject.AddComponent("Text")));
		((Gui)returnMenuButton.init(new Vector3(0.5f, 0.1f, 0.1f), "Back", Color.black, Screen.height / 16)).hide();
		titleText = ((Text)(gameObject.AddComponent("Text")));
		((Gui)titleText.init(new Vector3(0.5f, 0.9f, 0.1f), "Select Episode", Color.black, Screen.height / 10)).setFont("Fonts/latohairline").hide();
		episodesArray = LevelsManager.DefaultLevelsManager().getLevelGroups();
		levelsImage = new GuiSprite[((Array)episodesArray).Length];
		levelsEtatImage = new GuiSprite[((Array)episodesArray).Length];
		levelsBestImage = new GuiSprite[((Array)episodesArray).Length];
		levelsTitle = new Text[((Array)episodesArray).Length];
		levelsEpisodeTitle = new Text[((Array)episodesArray).Length];
		int l = 2;
		int q = 4;
		float quaterWidth = Screen.width / 10f;
		float quaterHeight = 0.6f * Screen.width / 10f;
		float border = (Screen.width / 32f);
		int fontSize = Screen.width / 32;
		int fontSizeSmall = Screen.width / 64;
		for (int i = 0; i < ((Array)episodesArray).Length; i++)
		{
			float x = 0.5f + 0.5f * border / Screen.width + (border + quaterWidth) * (i % (l * 1f) - l / 2) / Screen.width;
			float y = 0.5f - 0.5f * border / (Screen.height) - (border + quaterHeight) * (i / l - q / 2) / (Screen.height);

			levelsImage[i] = ((GuiSprite)(gameObject.AddComponent("GuiSprite")));
			((Gui)levelsImage[i].init(new Vector3(x, y, (float)0), "Textures/Levels/episode_" + (i + 1) + ((!LevelsManager.DefaultLevelsManager().getIsBlockGroup(i + 1)) ? ((!LevelsManager.DefaultLevelsManager().getIsUnlockGroup(i + 1)) ? "_lock" : string.Empty) : "_premium"), new Rect((float)0, -quaterHeight, quaterWidth, quaterHeight))).hide();

			levelsEtatImage[i] = ((GuiSprite)(gameObject.AddComponent("GuiSprite")));
			((Gui)levelsEtatImage[i].init(new Vector3(x, y, (float)10), "Textures/Levels/episode_stars_" + LevelsManager.DefaultLevelsManager().getCountLevelsFinishedInGroup(1 + i), new Rect((float)0, -quaterHeight, quaterWidth, quaterHeight))).hide();

			levelsBestImage[i] = ((GuiSprite)(gameObject.AddComponent("GuiSprite")));
			((Gui)levelsBestImage[i].init(new Vector3(x, y, (float)20), "Textures/Levels/episode_stars_best_" + LevelsManager.DefaultLevelsManager().getCountLevelsBestInGroup(1 + i), new Rect((float)0, -quaterHeight, quaterWidth, quaterHeight))).hide();

			float xText = (i % l == 0) ? (x - border / Screen.width) : (x + (quaterWidth + border) / Screen.width);
			float yText = y;
			levelsTitle[i] = ((Text)(gameObject.AddComponent("Text")));
			((Gui)levelsTitle[i].init(new Vector3(xText, yText, (float)0), episodesArray[i], new Color32((byte)47, (byte)164, (byte)231, (byte)255), fontSize)).setAlignment((i % l == 0) ? TextAlignment.Right : TextAlignment.Left).setAnchor((i % l == 0) ? TextAnchor.UpperRight : TextAnchor.UpperLeft).hide();

			float xTextEpi = xText;
			float yTextEpi = y - quaterHeight / (Screen.height);
			levelsEpisodeTitle[i] = ((Text)(gameObject.AddComponent("Text")));
			((Gui)levelsEpisodeTitle[i].init(new Vector3(xTextEpi, yTextEpi, (float)0), "Episode " + (i + 1), Color.black, fontSizeSmall)).setAlignment((i % l == 0) ? TextAlignment.Right : TextAlignment.Left).setAnchor((i % l == 0) ? TextAnchor.LowerRight : TextAnchor.LowerLeft).hide();
		}
	}

	public virtual void Update()
	{
		episodeSelectionMenuState state = stateMenu;

		if (state == episodeSelectionMenuState.show)
		{
			if (((Gui)returnMenuButton).anim("show_menu", typeAnimGui.slideVerticalShow, 0.5f) * ((Gui)titleText).anim("show_menu", typeAnimGui.slideInvertVerticalShow, 0.5f) * showIcon() != 0)
			{
				stateMenu = episodeSelectionMenuState.wait;
			}
		}
		else if (state == episodeSelectionMenuState.wait)
		{
			if (Input.GetKey(KeyCode.Escape))
			{
				stateMenu = episodeSelectionMenuState.returnMenu;
			}

			if (Input.touchCount == 1)
			{
				if (((Gui)returnMenuButton).hitTest(Input.touches[0].position))
				{
					((Gui)returnMenuButton).pressDown();

					if (Input.touches[0].phase == TouchPhase.Ended)
					{
						stateMenu = episodeSelectionMenuState.returnMenu;
					}
				}

				for (int i = 0; i < ((Array)episodesArray).Length; i++)
				{
					if (((Gui)levelsImage[i]).hitTest(Input.touches[0].position) || ((Gui)levelsEtatImage[i]).hitTest(Input.touches[0].position) || ((Gui)levelsBestImage[i]).hitTest(Input.touches[0].position) || ((Gui)levelsTitle[i]).hitTest(Input.touches[0].position) || ((Gui)levelsEpisodeTitle[i]).hitTest(Input.touches[0].position))
					{
						((Gui)levelsImage[i]).pressDown();
						((Gui)levelsEtatImage[i]).pressDown(false);
						((Gui)levelsBestImage[i]).pressDown(false);
						((Gui)levelsTitle[i]).pressDown(false);
						((Gui)levelsEpisodeTitle[i]).pressDown(false);

						if (Input.touches[0].phase == TouchPhase.Ended)
						{
							if (LevelsManager.DefaultLevelsManager().getIsBlockGroup(i + 1))
							{
								stateMenu = episodeSelectionMenuState.openPremiumPresentationMenu;
							}
							else if (!(LevelsManager.DefaultLevelsManager().getIsUnlockGroup(i + 1)))
							{
								stateMenu = episodeSelectionMenuState.openMoreUnlockMenu;
							}
							else
							{
								LevelsManager.DefaultLevelsManager().setOpenEpisode(i + 1);

								stateMenu = episodeSelectionMenuState.openEpisode;
							}
						}
					}
				}
			}
		}
		else if (state == episodeSelectionMenuState.openEpisode)
		{
			if (((Gui)returnMenuButton).anim("hide_menu", typeAnimGui.slideVerticalHide, 0.5f) * ((Gui)titleText).anim("hide_menu", typeAnimGui.slideInvertVerticalHide, 0.5f) * hideIcon() != 0)
			{
				changeMenu(menuType.LevelSelectionMenu);
			}
		}
		else if (state == episodeSelectionMenuState.openMoreUnlockMenu)
		{
			if (((Gui)returnMenuButton).anim("hide_menu", typeAnimGui.slideVerticalHide, 0.5f) * ((Gui)titleText).anim("hide_menu", typeAnimGui.slideInvertVerticalHide, 0.5f) * hideIcon() != 0)
			{
				changeMenu(menuType.MoreUnlockMenu);
			}
		}
		else if (state == episodeSelectionMenuState.openPremiumPresentationMenu)
		{
			if (((Gui)returnMenuButton).anim("hide_menu", typeAnimGui.slideVerticalHide, 0.5f) * ((Gui)titleText).anim("hide_menu", typeAnimGui.slideInvertVerticalHide, 0.5f) * hideIcon() != 0)
			{
				changeMenu(menuType.PremiumPresentationMenu);
			}
		}
		else if (state == episodeSelectionMenuState.returnMenu)
		{
			if (((Gui)returnMenuButton).anim("hide_menu", typeAnimGui.slideVerticalHide, 0.5f) * ((Gui)titleText).anim("hide_menu", typeAnimGui.slideInvertVerticalHide, 0.5f) * hideIcon() != 0)
			{
				changeMenu(menuType.MainMenu);
			}
		}
	}

	public virtual int showIcon()
	{
		int r = 0;

		for (int i = 0; i < ((Array)episodesArray).Length; i++)
		{
			if (((Gui)levelsImage[i]).anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f * i) * ((Gui)levelsEtatImage[i]).anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f * i) * ((Gui)levelsBestImage[i]).anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f * i) * ((Gui)levelsTitle[i]).anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f * i) * ((Gui)levelsEpisodeTitle[i]).anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f * i) != 0)
			{
				r += 1;
			}
		}

		if (r != ((Array)episodesArray).Length)
		{
			return 0;
		}

		return 1;
	}

	public virtual int hideIcon()
	{
		int r = 0;

		for (int i = 0; i < ((Array)episodesArray).Length; i++)
		{
			if (((Gui)levelsImage[i]).anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f * i) * ((Gui)levelsEtatImage[i]).anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f * i) * ((Gui)levelsBestImage[i]).anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f * i) * ((Gui)levelsTitle[i]).anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f * i) * ((Gui)levelsEpisodeTitle[i]).anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f * i) != 0)
			{
				r += 1;
			}
		}

		if (r != ((Array)episodesArray).Length)
		{
			return 0;
		}

		return 1;
	}

	public virtual void changeMenu(menuType menu)
	{
		UnityEngine.Object.Destroy(((Gui)returnMenuButton).destroy());
		UnityEngine.Object.Destroy(((Gui)titleText).destroy());
		for (int i = 0; i < ((Array)episodesArray).Length; i++)
		{
			UnityEngine.Object.Destroy(((Gui)levelsImage[i]).destroy());
			UnityEngine.Object.Destroy(((Gui)levelsEtatImage[i]).destroy());
			UnityEngine.Object.Destroy(((Gui)levelsBestImage[i]).destroy());
			UnityEngine.Object.Destroy(((Gui)levelsTitle[i]).destroy());
			UnityEngine.Object.Destroy(((Gui)levelsEpisodeTitle[i]).destroy());
		}
		menus.setMenu(menu);
	}

	public virtual void Main()
	{
	}
}
