/*
 * Shows a grid of episode tiles, two per row, each built from three stacked sprites and two
 * captions. A tap sends the player to the episode's level list, an unlock screen or a premium
 * screen, depending on the group's status in LevelsManager. Start creates every widget hidden and
 * lays out the grid from the screen size. Update runs a state machine: show slides everything in,
 * wait reads a single touch, and four leaving states slide everything out before changeMenu
 * destroys the widgets and tells Menus which menu comes next. showIcon and hideIcon report whether
 * the per-tile animations are done as 1 or 0.
 */
using UnityEngine;

/// <summary>
/// After show and wait, the other four states play the same exit animation and differ only in the
/// menu passed to changeMenu.
/// </summary>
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
	/// <summary>
	/// Episode names from LevelsManager; the array's length sizes every per-tile array below, and
	/// tile i stands for group i + 1.
	/// </summary>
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
		menus = (Menus)gameObject.GetComponent("Menus");
		stateMenu = episodeSelectionMenuState.show;
		episodeNum = LevelsManager.DefaultLevelsManager().getOpenEpisode();
		returnMenuButton = (Text)gameObject.AddComponent("Text");
		returnMenuButton.init(new Vector3(0.5f, 0.1f, 0.1f), "Back", Color.black, Screen.height / 16).hide();
		titleText = (Text)gameObject.AddComponent("Text");
		titleText.init(new Vector3(0.5f, 0.9f, 0.1f), "Select Episode", Color.black, Screen.height / 10).setFont("Fonts/latohairline").hide();
		episodesArray = LevelsManager.DefaultLevelsManager().getLevelGroups();
		levelsImage = new GuiSprite[episodesArray.Length];
		levelsEtatImage = new GuiSprite[episodesArray.Length];
		levelsBestImage = new GuiSprite[episodesArray.Length];
		levelsTitle = new Text[episodesArray.Length];
		levelsEpisodeTitle = new Text[episodesArray.Length];
		// l is the number of columns; q/2, which is 2, is the row placed around the vertical
		// middle.
		int l = 2;
		int q = 4;
		// Both tile sides are derived from screen width, so tiles keep a 10:6 ratio; a
		// 1280-pixel-wide screen gives 128 by 76.8 pixels with a 40-pixel border.
		float quaterWidth = Screen.width / 10f;
		float quaterHeight = 0.6f * Screen.width / 10f;
		float border = (Screen.width / 32f);
		int fontSize = Screen.width / 32;
		int fontSizeSmall = Screen.width / 64;
		for (int i = 0; i < episodesArray.Length; i++)
		{
			// Positions are screen fractions. i % l picks the column and the integer l/2 is 1, so
			// column 0 sits one tile plus border to the left of column 1; with border W/32 and
			// tile W/10, column 0 gets x ≈ 0.384 and column 1 gets x ≈ 0.516.
			float x = 0.5f + 0.5f * border / Screen.width + (border + quaterWidth) * (i % (l * 1f) - l / 2) / Screen.width;
			// i / l is integer division giving the row; rows before row 2 get a larger y and later
			// rows a smaller one, so episodes run downward in pairs.
			float y = 0.5f - 0.5f * border / (Screen.height) - (border + quaterHeight) * (i / l - q / 2) / (Screen.height);

			levelsImage[i] = (GuiSprite)gameObject.AddComponent("GuiSprite");
			// The texture suffix follows the group's status: blocked groups get _premium, groups
			// that are not blocked and not unlocked get _lock, and unlocked groups get none; a
			// locked tile at i = 2 uses episode_3_lock.
			levelsImage[i].init(new Vector3(x, y, 0), "Textures/Levels/episode_" + (i + 1) + ((!LevelsManager.DefaultLevelsManager().getIsBlockGroup(i + 1)) ? ((!LevelsManager.DefaultLevelsManager().getIsUnlockGroup(i + 1)) ? "_lock" : string.Empty) : "_premium"), new Rect(0, -quaterHeight, quaterWidth, quaterHeight)).hide();

			levelsEtatImage[i] = (GuiSprite)gameObject.AddComponent("GuiSprite");
			// The star overlays reuse the tile's x and y with a different third coordinate, and
			// each picks its texture by the count of finished or best levels in the group.
			levelsEtatImage[i].init(new Vector3(x, y, 10), "Textures/Levels/episode_stars_" + LevelsManager.DefaultLevelsManager().getCountLevelsFinishedInGroup(1 + i), new Rect(0, -quaterHeight, quaterWidth, quaterHeight)).hide();

			levelsBestImage[i] = (GuiSprite)gameObject.AddComponent("GuiSprite");
			levelsBestImage[i].init(new Vector3(x, y, 20), "Textures/Levels/episode_stars_best_" + LevelsManager.DefaultLevelsManager().getCountLevelsBestInGroup(1 + i), new Rect(0, -quaterHeight, quaterWidth, quaterHeight)).hide();

			// Captions sit outside the tile: left-column captions go to its left and are
			// right-aligned, and right-column captions go past its right edge and are
			// left-aligned.
			float xText = (i % l == 0) ? (x - border / Screen.width) : (x + (quaterWidth + border) / Screen.width);
			float yText = y;
			levelsTitle[i] = (Text)gameObject.AddComponent("Text");
			levelsTitle[i].init(new Vector3(xText, yText, 0), episodesArray[i], new Color32(47, 164, 231, 255), fontSize).setAlignment((i % l == 0) ? TextAlignment.Right : TextAlignment.Left).setAnchor((i % l == 0) ? TextAnchor.UpperRight : TextAnchor.UpperLeft).hide();

			float xTextEpi = xText;
			// The episode label is lowered by one tile height and anchored at its bottom, while
			// the title is anchored at its top.
			float yTextEpi = y - quaterHeight / (Screen.height);
			levelsEpisodeTitle[i] = (Text)gameObject.AddComponent("Text");
			levelsEpisodeTitle[i].init(new Vector3(xTextEpi, yTextEpi, 0), "Episode " + (i + 1), Color.black, fontSizeSmall).setAlignment((i % l == 0) ? TextAlignment.Right : TextAlignment.Left).setAnchor((i % l == 0) ? TextAnchor.LowerRight : TextAnchor.LowerLeft).hide();
		}
	}

	public virtual void Update()
	{
		episodeSelectionMenuState state = stateMenu;

		if (state == episodeSelectionMenuState.show)
		{
			// All anim calls and showIcon run every frame because multiplication does not
			// short-circuit; wait is entered only once every factor is nonzero.
			if (returnMenuButton.anim("show_menu", typeAnimGui.slideVerticalShow, 0.5f) * titleText.anim("show_menu", typeAnimGui.slideInvertVerticalShow, 0.5f) * showIcon() != 0)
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

			// Only single-touch input is handled: press feedback shows while the finger is over a
			// widget, and the choice is made when the touch ends over it.
			if (Input.touchCount == 1)
			{
				if (returnMenuButton.hitTest(Input.touches[0].position))
				{
					returnMenuButton.pressDown();

					if (Input.touches[0].phase == TouchPhase.Ended)
					{
						stateMenu = episodeSelectionMenuState.returnMenu;
					}
				}

				for (int i = 0; i < episodesArray.Length; i++)
				{
					// A hit on any of a tile's five widgets counts; the main image gets the
					// default pressDown and the other four get pressDown(false).
					if (levelsImage[i].hitTest(Input.touches[0].position) || levelsEtatImage[i].hitTest(Input.touches[0].position) || levelsBestImage[i].hitTest(Input.touches[0].position) || levelsTitle[i].hitTest(Input.touches[0].position) || levelsEpisodeTitle[i].hitTest(Input.touches[0].position))
					{
						levelsImage[i].pressDown();
						levelsEtatImage[i].pressDown(false);
						levelsBestImage[i].pressDown(false);
						levelsTitle[i].pressDown(false);
						levelsEpisodeTitle[i].pressDown(false);

						if (Input.touches[0].phase == TouchPhase.Ended)
						{
							// Blocked is checked before locked, so a group that is both goes to
							// the premium screen; only an unlocked group is stored as the open
							// episode before moving on.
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
			if (returnMenuButton.anim("hide_menu", typeAnimGui.slideVerticalHide, 0.5f) * titleText.anim("hide_menu", typeAnimGui.slideInvertVerticalHide, 0.5f) * hideIcon() != 0)
			{
				changeMenu(menuType.LevelSelectionMenu);
			}
		}
		else if (state == episodeSelectionMenuState.openMoreUnlockMenu)
		{
			if (returnMenuButton.anim("hide_menu", typeAnimGui.slideVerticalHide, 0.5f) * titleText.anim("hide_menu", typeAnimGui.slideInvertVerticalHide, 0.5f) * hideIcon() != 0)
			{
				changeMenu(menuType.MoreUnlockMenu);
			}
		}
		else if (state == episodeSelectionMenuState.openPremiumPresentationMenu)
		{
			if (returnMenuButton.anim("hide_menu", typeAnimGui.slideVerticalHide, 0.5f) * titleText.anim("hide_menu", typeAnimGui.slideInvertVerticalHide, 0.5f) * hideIcon() != 0)
			{
				changeMenu(menuType.PremiumPresentationMenu);
			}
		}
		else if (state == episodeSelectionMenuState.returnMenu)
		{
			if (returnMenuButton.anim("hide_menu", typeAnimGui.slideVerticalHide, 0.5f) * titleText.anim("hide_menu", typeAnimGui.slideInvertVerticalHide, 0.5f) * hideIcon() != 0)
			{
				changeMenu(menuType.MainMenu);
			}
		}
	}

	/// <summary>
	/// Returns 1 only when all five widgets of every tile report a finished animation in the same
	/// call, and 0 otherwise. The third argument grows by 0.05 per tile, from 0.25 for the first
	/// tile to 0.40 for the fourth. With no episodes it returns 1 at once.
	/// </summary>
	public virtual int showIcon()
	{
		int r = 0;

		for (int i = 0; i < episodesArray.Length; i++)
		{
			if (levelsImage[i].anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f * i) * levelsEtatImage[i].anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f * i) * levelsBestImage[i].anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f * i) * levelsTitle[i].anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f * i) * levelsEpisodeTitle[i].anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f * i) != 0)
			{
				r += 1;
			}
		}

		if (r != episodesArray.Length)
		{
			return 0;
		}

		return 1;
	}

	/// <summary>
	/// Counts the same way as showIcon but with the hide animation, so the leaving states wait for
	/// every tile.
	/// </summary>
	public virtual int hideIcon()
	{
		int r = 0;

		for (int i = 0; i < episodesArray.Length; i++)
		{
			if (levelsImage[i].anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f * i) * levelsEtatImage[i].anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f * i) * levelsBestImage[i].anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f * i) * levelsTitle[i].anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f * i) * levelsEpisodeTitle[i].anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f * i) != 0)
			{
				r += 1;
			}
		}

		if (r != episodesArray.Length)
		{
			return 0;
		}

		return 1;
	}

	/// <summary>
	/// Destroys the two fixed texts and all five widgets of every tile, then hands the chosen menu
	/// to Menus.
	/// </summary>
	public virtual void changeMenu(menuType menu)
	{
		UnityEngine.Object.Destroy(returnMenuButton.destroy());
		UnityEngine.Object.Destroy(titleText.destroy());
		for (int i = 0; i < episodesArray.Length; i++)
		{
			UnityEngine.Object.Destroy(levelsImage[i].destroy());
			UnityEngine.Object.Destroy(levelsEtatImage[i].destroy());
			UnityEngine.Object.Destroy(levelsBestImage[i].destroy());
			UnityEngine.Object.Destroy(levelsTitle[i].destroy());
			UnityEngine.Object.Destroy(levelsEpisodeTitle[i].destroy());
		}
		menus.setMenu(menu);
	}
}
