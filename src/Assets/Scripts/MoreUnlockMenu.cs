/*
 * Shows a timed notice that an episode is locked, then sends the player to level selection. Start
 * adds a title, a subtitle and a padlock sprite, all hidden. Update fades them in, waits, fades
 * them out, then opens the last unlocked episode and switches menus.
 */
using UnityEngine;

public class MoreUnlockMenu : MonoBehaviour
{

    private Menus menus;
    /// <summary>
    /// Steps from show to wait to returnMenu and never goes back.
    /// </summary>
    private GiveRatingMenuState stateMenu;

    private Text titleText;
    private Text subtitleText;
    private GuiSprite iconSprite;

    public void Start() {
        menus = (Menus)(gameObject.GetComponent("Menus"));
        stateMenu = GiveRatingMenuState.show;
        // Text size scales with screen height: an 800-pixel-high screen gives 100 for the title
        // and 44 for the subtitle.
        titleText = (Text)(gameObject.AddComponent("Text"));(titleText.init( new Vector3(0.5f, 0.825f, 0), "Episode is locked", Color.black, Screen.height / 8)).hide();
        subtitleText = (Text)(gameObject.AddComponent("Text"));(subtitleText.init( new Vector3(0.5f, 0.7f, 0), "You must finish more levels to unlock it", Color.black, Screen.height / 18)).hide();
        // The square is centred on its anchor: a width of 700 gives a rect of (-100, -100, 200,
        // 200).
        iconSprite = (GuiSprite)(gameObject.AddComponent("GuiSprite")); (iconSprite.init(new Vector3(0.5f, 0.375f, 0), "Textures/Interface/padlock_locked", new Rect(-Screen.width/7,-Screen.width/7, Screen.width/3.5f, Screen.width/3.5f))).hide();
    }

    public void Update() {
        switch (stateMenu) {
            case GiveRatingMenuState.show:
                // The three results are multiplied, so the state advances only once all three are
                // nonzero.
                if (titleText.anim("show_title", typeAnimGui.fadeShow, 0.5f) * subtitleText.anim("show_title", typeAnimGui.fadeShow, 0.5f) * iconSprite.anim("show_title", typeAnimGui.fadeShow, 0.5f) != 0) stateMenu = GiveRatingMenuState.wait;
                break;

            case GiveRatingMenuState.wait:
                if (titleText.anim("wait_title", typeAnimGui.wait, 3.5f) != 0) stateMenu = GiveRatingMenuState.returnMenu;
                break;
            case GiveRatingMenuState.returnMenu:
                if (titleText.anim("hide_title", typeAnimGui.fadeHide, 0.5f) * subtitleText.anim("hide_title", typeAnimGui.fadeHide, 0.5f) * iconSprite.anim("hide_title", typeAnimGui.fadeHide, 0.5f) != 0) {
                    // Level selection then shows the last unlocked episode.
                    LevelsManager.DefaultLevelsManager().setOpenEpisode(LevelsManager.DefaultLevelsManager().lastUnlockedGroup());
                    changeMenu(menuType.LevelSelectionMenu);
                }
                break;
        }
    }

    //SetMenus
    public void changeMenu(menuType menu) {
        // The components added in Start are removed before the menu switch, so they are not left
        // on this object.
        Destroy(titleText.destroy());
        Destroy(subtitleText.destroy());
        Destroy(iconSprite.destroy());
        menus.setMenu(menu);
    }
}
