/*
 * Builds and runs the end-of-level screen shown after a level is won, as a state machine stepped
 * once per frame. Start reads the current level from the shared LevelsManager, records a
 * first-time reward and any newly unlocked group, then creates every text, button and sprite
 * hidden and picks the entry state. Update plays either a plain reveal or an unlock overlay
 * followed by the reveal, then waits for a single touch on one of four buttons, plays the hide
 * animations and moves to the chosen level or menu scene. Finish destroys every element made in
 * Start and then calls Panels.changePanel, so any element added in Start must also be destroyed
 * there.
 */
using UnityEngine;

/// <summary>
/// States walked by WinPanel.Update. Start picks show or showUnlockedLevel; the unlock path runs
/// showUnlockedLevel, waitUnlockedLevel, hideUnlockedLevel, and both paths end in wait, from which
/// a released touch picks one of the four button states.
/// </summary>
public enum winPanelState{
	show,
	showUnlockedLevel,
	waitUnlockedLevel,
	hideUnlockedLevel,
	wait,
	nextButton,
	resetButton,
	menuButton,
	menuChooseButton
}

[System.Serializable]
public class WinPanel : MonoBehaviour
{
    Panels panels;
    Game game;
    Helper helper;
    /// <summary>
    /// Current step of the Update state machine; it is written only in Start and Update.
    /// </summary>
    winPanelState statePanel;
    Background whiteBackground;
    Text levelNumText;
    Text levelNameText;
    Text nbrMoveText;
    Text bestMoveText;
    Text worldBestMoveText;
    Button nextLevelButton;
    Button resetLevelButton;
    Button menuChooseLevelButton;
    Button menuLevelButton;

    Background unlockBackground;
    Text congratulationUnlockTitleText;
    GuiSprite congratulationLockIcon;
    GuiSprite congratulationUnlockIcon;
    Text levelsTitle;
    Text levelsEpisodeTitle;

    /// <summary>
    /// Result of LevelsManager.unlockLevel in Start. A negative value is treated as no group
    /// unlocked: it blanks the unlock title texts and keeps the panel on the plain show path.
    /// </summary>
    int groupLevelUnlocked;

    public virtual void Start()
    {
        // Game, Panels and Helper are fetched by type name from this same GameObject, so the panel
        // depends on being attached alongside them.
        game = (Game)gameObject.GetComponent("Game");
        panels = (Panels)gameObject.GetComponent("Panels");
        helper = (Helper)gameObject.GetComponent("Helper");

        panels.setLockTouchToPanel(true);


        Level levelCurrent = LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum());
        // A stored best of zero is treated as not finished, as the best-score line below shows by
        // printing ??? for it. The flag is set before the single cubot is added, so a later pass
        // that sees getCubot true skips the addition.
        if (levelCurrent.getIsFinishNbrMove() != 0 && levelCurrent.getCubot() == false)
        {
            levelCurrent.setCubot(true);
            LevelsManager.DefaultLevelsManager().addCubot(1);
        }


        statePanel = winPanelState.show;
        // The unlock overlay runs only when unlockLevel returns a group of zero or more that
        // getIsBlockGroup does not report as blocked; otherwise the plain show state set just
        // above stays.
        groupLevelUnlocked = LevelsManager.DefaultLevelsManager().unlockLevel();
        if (groupLevelUnlocked >= 0 && !LevelsManager.DefaultLevelsManager().getIsBlockGroup(groupLevelUnlocked))
            statePanel = winPanelState.showUnlockedLevel;

        // Every element is created hidden and is only revealed by the anim calls in Update. Win
        // panel elements use depth 100 to 100.1, while the unlock overlay uses 1000 to 1100,
        // keeping the two sets apart.
        whiteBackground = (Background)gameObject.AddComponent("Background");
        whiteBackground.init("Textures/Interface/white_background", 100).hide();
        levelNumText = (Text)gameObject.AddComponent("Text");
        // Font sizes are integer divisions of the screen height: a 960-pixel screen gives 960/12 =
        // 80 here and 960/22 = 43 for the smaller lines.
        levelNumText.init(new Vector3(0.295f, 0.75f, 100.1f), "Level " + LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getNumGroup(), Color.black, Screen.height / 12).hide();
        levelNameText = (Text)gameObject.AddComponent("Text");
        // The level name is wrapped in double quote characters.
        levelNameText.init(new Vector3(0.295f, 0.65f, 100.1f), '\u0022' + LevelsManager.DefaultLevelsManager().getLevelName(game.getLevelNum()) + '\u0022', new Color32(47, 164, 231, 255), Screen.height / 22).hide();
        nbrMoveText = (Text)gameObject.AddComponent("Text");
        // While the helper's show-solution mode is on, a fixed text replaces the player's real
        // move count.
        nbrMoveText.init(new Vector3(0.295f, 0.425f, 100.1f), (!helper.isShowSolution()) ? game.getNbrMove() + " moves" : "42 moves", Color.black, Screen.height / 12).hide();
        bestMoveText = (Text)gameObject.AddComponent("Text");
        // The level's stored best is read after the possible cubot update above; zero prints as
        // ???.
        bestMoveText.init(new Vector3(0.295f, 0.325f, 100.1f), "Your Best Score : " + ((LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getIsFinishNbrMove() == 0) ? "???" : LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getIsFinishNbrMove() + ""), new Color32(47, 164, 231, 255), Screen.height / 22).hide();
        worldBestMoveText = (Text)gameObject.AddComponent("Text");
        worldBestMoveText.init(new Vector3(0.295f, 0.25f, 100.1f), "Best score : " + LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getIsWorldFinishNbrMove(), new Color32(47, 164, 231, 255), Screen.height / 22).hide();
        // The label uses the same levelExist test as the nextButton state, so it reads Next Level
        // when a following level exists and Credits otherwise. The rect is centred on the anchor:
        // a 960-pixel-high screen gives (-240, -60, 480, 120), with the text lifted by 960/96 = 10
        // pixels.
        nextLevelButton = (Button)gameObject.AddComponent("Button");
        (nextLevelButton.init(new Vector3(0.75f, 0.775f, 100.1f), LevelsManager.DefaultLevelsManager().levelExist(game.getLevelNum() + 1) ? "Next Level" : "Credits", Color.white, Screen.height / 16, "Textures/Interface/button_blue", new Rect(-Screen.height / 4, -Screen.height / 16, Screen.height / 2, Screen.height / 8)) as Gui).
            setPixelOffset(new Vector2(0, Screen.height / 96)).hide();
        resetLevelButton = (Button)gameObject.AddComponent("Button");
        (resetLevelButton.init(new Vector3(0.75f, 0.525f, 100.1f), "Reset Level", Color.white, Screen.height / 16, "Textures/Interface/button_green", new Rect(-Screen.height / 4, -Screen.height / 16, Screen.height / 2, Screen.height / 8)) as Gui).
            setPixelOffset(new Vector2(0, Screen.height / 96)).hide();
        menuChooseLevelButton = (Button)gameObject.AddComponent("Button");
        (menuChooseLevelButton.init(new Vector3(0.75f, 0.375f, 100.1f), "Level Selection", Color.white, Screen.height / 16, "Textures/Interface/button_purple", new Rect(-Screen.height / 4, -Screen.height / 16, Screen.height / 2, Screen.height / 8)) as Gui).
            setPixelOffset(new Vector2(0, Screen.height / 96)).hide();
        menuLevelButton = (Button)gameObject.AddComponent("Button");
        (menuLevelButton.init(new Vector3(0.75f, 0.225f, 100.1f), "Menu", Color.white, Screen.height / 16, "Textures/Interface/button_red", new Rect(-Screen.height / 4, -Screen.height / 16, Screen.height / 2, Screen.height / 8)) as Gui).
            setPixelOffset(new Vector2(0, Screen.height / 96)).hide();

        unlockBackground = (Background)gameObject.AddComponent("Background");
        unlockBackground.init("Textures/Interface/white_background", 1000).hide();
        congratulationUnlockTitleText = (Text)gameObject.AddComponent("Text");
        congratulationUnlockTitleText.init(new Vector3(0.5f, 0.8f, 1001), groupLevelUnlocked < 0 ? string.Empty : "You are unlocking ...", Color.black, Screen.height / 16).hide();
        // Episode icons are a fifth of the screen width wide and 0.6 of that high, centred on the
        // anchor: a 1000-pixel-wide screen gives a 200 by 120 rect at (-100, -60).
        float sizeIcons = Screen.width / 5f;
        float squareIcons = 0.6f * Screen.width / 5;
        congratulationLockIcon = (GuiSprite)gameObject.AddComponent("GuiSprite");
        congratulationLockIcon.init(new Vector3(0.5f, 0.5f, 1001), "Textures/Levels/episode_" + groupLevelUnlocked + "_lock", new Rect(-sizeIcons / 2, -squareIcons / 2, sizeIcons, squareIcons)).hide();
        congratulationUnlockIcon = (GuiSprite)gameObject.AddComponent("GuiSprite");
        // The unlock icon shares the lock icon's position but sits at depth 1100 against 1001, so
        // fading it in during waitUnlockedLevel covers the lock icon.
        congratulationUnlockIcon.init(new Vector3(0.5f, 0.5f, 1100), "Textures/Levels/episode_" + groupLevelUnlocked, new Rect(-sizeIcons / 2, -squareIcons / 2, sizeIcons, squareIcons)).hide();
        levelsTitle = (Text)gameObject.AddComponent("Text");
        levelsTitle.init(new Vector3(0.5f, 0.325f, 1100), groupLevelUnlocked < 0 ? string.Empty : LevelsManager.DefaultLevelsManager().getUnitName(groupLevelUnlocked), new Color32(47, 164, 231, 255), Screen.height / 8).hide();
        levelsEpisodeTitle = (Text)gameObject.AddComponent("Text");
        levelsEpisodeTitle.init(new Vector3(0.5f, 0.2f, 1100), "Episode " + groupLevelUnlocked, Color.black, Screen.height / 16).hide();
    }

    public virtual void Update()
    {
        // Animation groups are chained with * rather than && so that every anim call in a group
        // runs on each frame. The product is nonzero only when every call returns nonzero in the
        // same frame, and that is the signal to change state.
        switch (statePanel)
        {
            // The unlock icon is left out of this group and is faded in by the next state. After
            // the group completes, a one-second wait on the background must also return nonzero
            // before moving on.
            case winPanelState.showUnlockedLevel:
                if (unlockBackground.anim("show_unlocklevel", typeAnimGui.fadeShow, 0.8f)
                * congratulationUnlockTitleText.anim("show_unlocklevel", typeAnimGui.slideVerticalShow, 0.7f)
                * congratulationLockIcon.anim("show_unlocklevel", typeAnimGui.slideInvertVerticalShow, 0.6f)
                * levelsTitle.anim("show_unlocklevel", typeAnimGui.slideInvertVerticalShow, 0.6f)
                * levelsEpisodeTitle.anim("show_unlocklevel", typeAnimGui.slideInvertVerticalShow, 0.6f) != 0)
                    if (unlockBackground.anim("wait_start_unlocklevel", typeAnimGui.wait, 1) != 0)
                        statePanel = winPanelState.waitUnlockedLevel;
                break;

            case winPanelState.waitUnlockedLevel:
                // The unlock icon fades in over the lock icon, then a three-second wait holds the
                // overlay on screen.
                if (congratulationUnlockIcon.anim("show_unlocklevel", typeAnimGui.fadeShow, 0.5f) != 0)
                    if (unlockBackground.anim("wait_unlocklevel", typeAnimGui.wait, 3) != 0)
                    {
                        // The lock icon is not part of the hide group in the next state, so it is
                        // hidden directly here; without this it would stay visible after the
                        // overlay fades out.
                        congratulationLockIcon.hide();
                        statePanel = winPanelState.hideUnlockedLevel;
                    }
                break;

            case winPanelState.hideUnlockedLevel:
                // Because && short-circuits, the win panel slides are only evaluated in frames
                // where the overlay hide and the white background fade have already returned
                // nonzero together. As a result, the panel content follows the background. The
                // background fade here lasts 0.4 rather than the 0.8 used in the show state.
                if (unlockBackground.anim("hide_unlocklevel", typeAnimGui.fadeHide, 0.8f)
                * congratulationUnlockTitleText.anim("hide_unlocklevel", typeAnimGui.slideVerticalHide, 0.7f)
                * congratulationUnlockIcon.anim("hide_unlocklevel", typeAnimGui.slideInvertVerticalHide, 0.6f)
                * levelsTitle.anim("hide_unlocklevel", typeAnimGui.slideInvertVerticalHide, 0.6f)
                * levelsEpisodeTitle.anim("hide_unlocklevel", typeAnimGui.slideInvertVerticalHide, 0.6f)
                * whiteBackground.anim("show_winPanel", typeAnimGui.fadeShow, 0.4f) != 0

                && levelNumText.anim("show_winPanel", typeAnimGui.slideVerticalShow, 0.4f)
                * levelNameText.anim("show_winPanel", typeAnimGui.slideInvertHorizontalShow, 0.45f)
                * nbrMoveText.anim("show_winPanel", typeAnimGui.slideVerticalShow, 0.5f)
                * bestMoveText.anim("show_winPanel", typeAnimGui.slideInvertHorizontalShow, 0.55f)
                * worldBestMoveText.anim("show_winPanel", typeAnimGui.slideInvertHorizontalShow, 0.65f)
                * nextLevelButton.anim("show_winPanel", typeAnimGui.slideHorizontalShow, 0.6f)
                * resetLevelButton.anim("show_winPanel", typeAnimGui.slideHorizontalShow, 0.7f)
                * menuChooseLevelButton.anim("show_winPanel", typeAnimGui.slideHorizontalShow, 0.8f)
                * menuLevelButton.anim("show_winPanel", typeAnimGui.slideHorizontalShow, 0.9f) != 0)
                    statePanel = winPanelState.wait;
                break;

            case winPanelState.show:
                // Direct reveal used when no group was unlocked: the same slides as the unlock
                // path, but with a longer background fade and no overlay.
                if (whiteBackground.anim("show_winPanel", typeAnimGui.fadeShow, 0.8f)
                * levelNumText.anim("show_winPanel", typeAnimGui.slideVerticalShow, 0.4f)
                * levelNameText.anim("show_winPanel", typeAnimGui.slideInvertHorizontalShow, 0.45f)
                * nbrMoveText.anim("show_winPanel", typeAnimGui.slideVerticalShow, 0.5f)
                * bestMoveText.anim("show_winPanel", typeAnimGui.slideInvertHorizontalShow, 0.55f)
                * worldBestMoveText.anim("show_winPanel", typeAnimGui.slideInvertHorizontalShow, 0.65f)
                * nextLevelButton.anim("show_winPanel", typeAnimGui.slideHorizontalShow, 0.6f)
                * resetLevelButton.anim("show_winPanel", typeAnimGui.slideHorizontalShow, 0.7f)
                * menuChooseLevelButton.anim("show_winPanel", typeAnimGui.slideHorizontalShow, 0.8f)
                * menuLevelButton.anim("show_winPanel", typeAnimGui.slideHorizontalShow, 0.9f) != 0)
                    statePanel = winPanelState.wait;
                break;

            case winPanelState.wait:
                // Only a single touch counts; with no finger or with two or more, nothing is
                // pressed. Each button is tested independently: a touch over it presses it down,
                // and the state changes only on the frame that touch ends over it.
                if (Input.touchCount == 1)
                {
                    //Next
                    if (nextLevelButton.hitTest(Input.touches[0].position))
                    {
                        nextLevelButton.pressDown();
                        if (Input.touches[0].phase == TouchPhase.Ended)
                            statePanel = winPanelState.nextButton;
                    }
                    //Reset
                    if (resetLevelButton.hitTest(Input.touches[0].position))
                    {
                        resetLevelButton.pressDown();
                        if (Input.touches[0].phase == TouchPhase.Ended)
                            statePanel = winPanelState.resetButton;
                    }
                    //Menu
                    if (menuLevelButton.hitTest(Input.touches[0].position))
                    {
                        menuLevelButton.pressDown();
                        if (Input.touches[0].phase == TouchPhase.Ended)
                            statePanel = winPanelState.menuButton;
                    }
                    //Menu choose level
                    if (menuChooseLevelButton.hitTest(Input.touches[0].position))
                    {
                        menuChooseLevelButton.pressDown();
                        if (Input.touches[0].phase == TouchPhase.Ended)
                            statePanel = winPanelState.menuChooseButton;
                    }
                }

                break;

            case winPanelState.nextButton:
                // The four exit states share this hide group and differ only in where they go once
                // every call returns nonzero. The white background is not animated out.
                if (levelNumText.anim("hide_winPanel", typeAnimGui.slideVerticalHide, 0.4f)
                * levelNameText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.45f)
                * nbrMoveText.anim("hide_winPanel", typeAnimGui.slideVerticalHide, 0.5f)
                * bestMoveText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.55f)
                * worldBestMoveText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.65f)
                * nextLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.6f)
                * resetLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.7f)
                * menuChooseLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.8f)
                * menuLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.9f) != 0)
                    if (LevelsManager.DefaultLevelsManager().levelExist(game.getLevelNum() + 1))
                        LevelsManager.DefaultLevelsManager().startLevel(game.getLevelNum() + 1);
                    else
                    {
                        // With no following level, the Credits menu type is selected before the
                        // Menus scene is loaded, matching the Credits label.
                        MenuManager.DefaultMenuManager().setMenu(menuType.CreditsMenu);
                        Application.LoadLevel("Menus");
                    }
                break;

            case winPanelState.resetButton:
                if (levelNumText.anim("hide_winPanel", typeAnimGui.slideVerticalHide, 0.4f)
                * levelNameText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.45f)
                * nbrMoveText.anim("hide_winPanel", typeAnimGui.slideVerticalHide, 0.5f)
                * bestMoveText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.55f)
                * worldBestMoveText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.65f)
                * nextLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.6f)
                * resetLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.7f)
                * menuChooseLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.8f)
                * menuLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.9f) != 0)
                    LevelsManager.DefaultLevelsManager().startLevelNoCinematic(game.getLevelNum());
                break;

            case winPanelState.menuButton:
                if (levelNumText.anim("hide_winPanel", typeAnimGui.slideVerticalHide, 0.4f)
                * levelNameText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.45f)
                * nbrMoveText.anim("hide_winPanel", typeAnimGui.slideVerticalHide, 0.5f)
                * bestMoveText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.55f)
                * worldBestMoveText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.65f)
                * nextLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.6f)
                * resetLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.7f)
                * menuChooseLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.8f)
                * menuLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.9f) != 0)
                {
                    // The button labelled Menu selects the GiveRatingMenu type before the Menus
                    // scene is loaded.
                    MenuManager.DefaultMenuManager().setMenu(menuType.GiveRatingMenu);
                    Application.LoadLevel("Menus");
                }
                break;

            case winPanelState.menuChooseButton:
                if (levelNumText.anim("hide_winPanel", typeAnimGui.slideVerticalHide, 0.4f)
                * levelNameText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.45f)
                * nbrMoveText.anim("hide_winPanel", typeAnimGui.slideVerticalHide, 0.5f)
                * bestMoveText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.55f)
                * worldBestMoveText.anim("hide_winPanel", typeAnimGui.slideInvertHorizontalHide, 0.65f)
                * nextLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.6f)
                * resetLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.7f)
                * menuChooseLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.8f)
                * menuLevelButton.anim("hide_winPanel", typeAnimGui.slideHorizontalHide, 0.9f) != 0)
                {
                    // The finished level's group is passed to setOpenEpisode before the level
                    // selection menu is requested, so the selection opens on that group.
                    LevelsManager.DefaultLevelsManager().setOpenEpisode(LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getGroup());
                    MenuManager.DefaultMenuManager().setMenu(menuType.LevelSelectionMenu);
                    Application.LoadLevel("Menus");
                }
                break;
        }
    }

    /// <summary>
    /// Each element's destroy() result is handed to Unity's Destroy, covering all sixteen elements
    /// made in Start, both win panel and unlock overlay. changePanel is called only after every
    /// element has been handed over.
    /// </summary>
    public virtual void Finish()
    {
        Destroy(whiteBackground.destroy());
        Destroy(levelNumText.destroy());
        Destroy(levelNameText.destroy());
        Destroy(nbrMoveText.destroy());
        Destroy(bestMoveText.destroy());
        Destroy(worldBestMoveText.destroy());
        Destroy(nextLevelButton.destroy());
        Destroy(resetLevelButton.destroy());
        Destroy(menuLevelButton.destroy());
        Destroy(menuChooseLevelButton.destroy());

        Destroy(unlockBackground.destroy());
        Destroy(congratulationUnlockTitleText.destroy());
        Destroy(congratulationLockIcon.destroy());
        Destroy(congratulationUnlockIcon.destroy());
        Destroy(levelsTitle.destroy());
        Destroy(levelsEpisodeTitle.destroy());

        panels.changePanel();
    }
}
