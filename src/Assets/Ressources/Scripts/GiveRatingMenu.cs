/*
 * Shows a "do you like the game / rate it" prompt on some launches and otherwise hands control
 * straight to the main menu. Start advances a launch counter stored in PlayerPrefs under
 * "showGiveRating" and decides whether the prompt is due. Update then drives a three-step state
 * machine: slide the widgets in, wait for a touch or Escape, slide them out. After the slide-out,
 * changeMenu destroys the widgets and switches Menus to the main menu.
 */
using System;
using UnityEngine;

public enum GiveRatingMenuState{
	show,
	wait,
	returnMenu
}

[Serializable]
public class GiveRatingMenu : MonoBehaviour {

    private Menus menus;
    private GiveRatingMenuState stateMenu;

    private Text questionText;
    private Text subQuestionText;

    private Button yesButton;
    private Button noButton;

    public void Start(){
        // Menus is looked up by its type name on the same GameObject, so that component must
        // already be attached there.
        menus = (Menus)this.gameObject.GetComponent("Menus");

        // The counter starts at 0 when the key is absent and goes up by one on every later Start.
        if(PlayerPrefs.HasKey("showGiveRating"))
            PlayerPrefs.SetInt("showGiveRating", PlayerPrefs.GetInt("showGiveRating") + 1);
        else
            PlayerPrefs.SetInt("showGiveRating", 0);

        // The prompt is due on a first run where level 5 or later is unlocked, or when the counter
        // reads 1, 4 or 8. For example, a first run with fewer levels unlocked stores 0 and skips
        // the prompt; the next launch reads 1 and shows it.
        if((PlayerPrefs.GetInt("showGiveRating") == 0 && LevelsManager.DefaultLevelsManager().lastUnlocked() >= 5) || PlayerPrefs.GetInt("showGiveRating") == 1 || PlayerPrefs.GetInt("showGiveRating") == 4 || PlayerPrefs.GetInt("showGiveRating") == 8){
            // Jumping from 0 to 1 keeps the next launch (which then reads 2) from showing the
            // prompt again right away.
            if(PlayerPrefs.GetInt("showGiveRating") == 0 && LevelsManager.DefaultLevelsManager().lastUnlocked() >= 5)
                PlayerPrefs.SetInt("showGiveRating", 1);

            stateMenu = GiveRatingMenuState.show;
        }
        else{
            menus.setMenu(menuType.MainMenu);
        }

        PlayerPrefs.Save();

        // Every widget is created hidden; the show animations in Update reveal it.
        questionText = this.gameObject.AddComponent<Text>();
        questionText.init(new Vector3(0.5f, 0.775f, 100.1f), "You like Cubot ?", Color.black, Screen.height / 8).hide();
        subQuestionText = this.gameObject.AddComponent<Text>();
        subQuestionText.init(new Vector3(0.5f, 0.650f, 100.1f), "Do not hesitate to rate or comment on Play Store", Color.black, Screen.height / 18).hide();
        yesButton = this.gameObject.AddComponent<Button>();
        yesButton.init(new Vector3(0.5f, 0.4f, 100.1f), "Go to Play Store", Color.white, Screen.height/16, "Textures/Interface/button_green", new Rect(-Screen.height / 3, -Screen.height / 16, Screen.height / 1.5f, Screen.height/8)).setPixelOffset(new Vector2(0, Screen.height/128)).hide();
        noButton = this.gameObject.AddComponent<Button>();
        noButton.init(new Vector3(0.5f, 0.250f, 100.1f), "No thanks !", Color.white, Screen.height/16, "Textures/Interface/button_red", new Rect(-Screen.height / 3, -Screen.height / 16, Screen.height / 1.5f, Screen.height/8)).setPixelOffset(new Vector2(0, Screen.height/128)).hide();


    }

    public void Update () {
        switch (stateMenu){
            case GiveRatingMenuState.show : 
                // The four anim results are multiplied, so the product is nonzero only when every
                // call returns nonzero. Multiplication does not short-circuit, so all four
                // animations advance each frame.
                if(questionText.anim("show_menu", typeAnimGui.slideVerticalShow, 0.7f) * subQuestionText.anim("show_menu", typeAnimGui.slideVerticalShow, 0.8f) 
                    * yesButton.anim("show_menu", typeAnimGui.slideVerticalShow, 0.9f) * noButton.anim("show_menu", typeAnimGui.slideVerticalShow, 1f) != 0)
                    stateMenu = GiveRatingMenuState.wait;
                break;
            case GiveRatingMenuState.wait :
                if(Input.GetKey(KeyCode.Escape))
                    stateMenu = GiveRatingMenuState.returnMenu;
                
                if(Input.touchCount==1){
                    // pressDown runs on every frame the finger is over the button; the action
                    // fires only when the touch phase is Ended.
                    if(yesButton.hitTest(Input.touches[0].position)){
                        yesButton.pressDown();
                        
                        if(Input.touches[0].phase==TouchPhase.Ended){
                            if(GlobalVariables.appPremium)
                                Application.OpenURL("market://details?id=com.pellavo.cubotpremium");
                            else
                                Application.OpenURL("market://details?id=com.pellavo.cubot");
                            // Storing 10 means later increments give 11, 12 and so on, which never
                            // match 1, 4 or 8, so the prompt does not come back.
                            PlayerPrefs.SetInt("showGiveRating", 10);
                            PlayerPrefs.Save();
                            stateMenu = GiveRatingMenuState.returnMenu;
                        }
                    }

                    if(noButton.hitTest(Input.touches[0].position)){
                        noButton.pressDown();

                        if(Input.touches[0].phase==TouchPhase.Ended){
                            stateMenu=GiveRatingMenuState.returnMenu;
                        }
                    }
                }
                break;
            case GiveRatingMenuState.returnMenu :
                if(questionText.anim("hide_menu", typeAnimGui.slideVerticalHide, 0.7f) * subQuestionText.anim("hide_menu", typeAnimGui.slideVerticalHide, 0.8f) 
                    * yesButton.anim("hide_menu", typeAnimGui.slideVerticalHide, 0.9f) * noButton.anim("hide_menu", typeAnimGui.slideVerticalHide, 1f) != 0){
                    changeMenu(menuType.MainMenu);
                }
                break;
        }
    }

    public void changeMenu(menuType menu) {
        // Each widget's destroy() result is passed to Unity's Destroy before control goes to the
        // next menu.
        Destroy(noButton.destroy());
        Destroy(yesButton.destroy());
        Destroy(questionText.destroy());
        Destroy(subQuestionText.destroy());
        menus.setMenu(menu);
    }
}
