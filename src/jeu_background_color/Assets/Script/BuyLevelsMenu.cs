/*
 * Shows a purchase prompt for the full version and runs it as a per-frame state machine. Start
 * looks up the Menus component and adds the question text, the Yes/No buttons, a blue background
 * and the thank-you and error texts, all hidden; if a saved purchase flag is set it asks Menus for
 * the main menu. Update slides the prompt in, then waits for Escape or touches and polls the
 * in-app billing manager for success or failure. Success fades in a thank-you over the background
 * and then starts the last unlocked level; failure or declining goes back to the main menu through
 * changeMenu.
 */
using UnityEngine;

/// <summary>
/// Success runs show, wait, thankYouShow, thankYouWait, thankYouHide; failure runs errorShow,
/// errorWait, errorHide; declining or Escape goes from wait to returnMenu.
/// </summary>
public enum BuyLevelsMenuState{
	show,
	wait,
	thankYouShow,
	thankYouWait,
	thankYouHide,
	errorShow,
	errorWait,
	errorHide,
	returnMenu
}

[System.Serializable]
public class BuyLevelsMenu : MonoBehaviour {
	private Menus menus;
	private BuyLevelsMenuState stateMenu;
	private Text buyText;
	private Button buyYesButton;
	private Button buyNoButton;
	private Text thankYouText;
	private Text errorText;
	private Background exitBackgroundBlue;
	
	public void  Start (){
		menus = (Menus) gameObject.GetComponent("Menus");
		// The purchase is stored as the int 1 under this PlayerPrefs key; a missing key or any
		// other value shows the prompt.
		if(PlayerPrefs.HasKey("FullVersionPurshased") && PlayerPrefs.GetInt("FullVersionPurshased") == 1){
			menus.setMenu(menuType.MainMenu);
		}else{
			stateMenu = BuyLevelsMenuState.show;
		}
		
		// Sizes scale with Screen.height using integer division: on a 720 px screen this text is
		// 60 and the button labels 45.
		buyText = (Text) gameObject.AddComponent("Text");
		buyText.init(new Vector3(0.5f, 0.7f, 100.1f),"Upgrade to Cubot Premium ?",Color.black,Screen.height/12).hide();
		
		buyYesButton = (Button) gameObject.AddComponent("Button");
		// On a 720 px screen the button rect is (-240, -45, 480, 90), a 480 by 90 area centred on
		// the anchor.
		buyYesButton.init(new Vector3(0.5f, 0.45f, 100.1f),"Yes",Color.white,Screen.height/16,"Textures/Interface/button_green",new Rect(-Screen.height/3,-Screen.height/16,Screen.height/1.5f,Screen.height/8)).setPixelOffset(new Vector2(0,Screen.height/128)).hide();
		
		buyNoButton = (Button) gameObject.AddComponent("Button");
		buyNoButton.init(new Vector3(0.5f, 0.3f, 100.1f),"No",Color.white,Screen.height/16,"Textures/Interface/button_red",new Rect(-Screen.height/3,-Screen.height/16,Screen.height/1.5f,Screen.height/8)).setPixelOffset(new Vector2(0,Screen.height/128)).hide();
		
		exitBackgroundBlue = (Background) gameObject.AddComponent("Background");
		exitBackgroundBlue.init("Textures/Interface/blue_background",150).hide();
	
		thankYouText = (Text) gameObject.AddComponent("Text");
		thankYouText.init(new Vector3(0.5f,0.5f,150.1f),"Thank you :)",Color.white,Screen.height/8).hide();
		
		errorText = (Text) gameObject.AddComponent("Text");
		errorText.init(new Vector3(0.5f,0.5f,150.1f),"Error :\nSorry, check your internet connection and restart the game.",Color.white,Screen.height/24).hide();
		
	}
	
	public virtual void Update (){
		switch(stateMenu){
			case BuyLevelsMenuState.show:
				// The product is nonzero only when all three anim calls return nonzero, so the
				// state changes only once every element has reported nonzero, with durations 0.8
				// to 1.
				if(buyText.anim("show_menu",typeAnimGui.slideVerticalShow,0.8f) * buyYesButton.anim("show_menu",typeAnimGui.slideVerticalShow,0.9f) * buyNoButton.anim("show_menu",typeAnimGui.slideVerticalShow,1f) != 0){
					stateMenu = BuyLevelsMenuState.wait;
				}
			break;
			case BuyLevelsMenuState.wait:
				// Escape only sets the state; a touch handled later in the same frame can still
				// act.
				if(Input.GetKey(KeyCode.Escape)) stateMenu = BuyLevelsMenuState.returnMenu;
				// Only a single touch is handled; pressDown runs on every frame the finger is over
				// a button, and the action fires on the frame the touch ends there.
				if(Input.touchCount == 1){
					if(buyYesButton.hitTest(Input.touches[0].position)){
						buyYesButton.pressDown();
						if(Input.touches[0].phase == TouchPhase.Ended){
							OpenIABManager.DefaultOpenIABManager().purchaseProduct("full_version");
						}
					}
					if(buyNoButton.hitTest(Input.touches[0].position)){
						buyNoButton.pressDown();
						if(Input.touches[0].phase == TouchPhase.Ended){
							stateMenu = BuyLevelsMenuState.returnMenu;
						}
					}
				}
				// Both results are polled on every frame in wait and reset once read, so each
				// success or failure is acted on only once.
				if(OpenIABManager.DefaultOpenIABManager().succeededPurchaseProduct("full_version")){
					OpenIABManager.DefaultOpenIABManager().resetSucceededPurchaseProduct("full_version");
					LevelsManager.DefaultLevelsManager().loadLevels();
					stateMenu = BuyLevelsMenuState.thankYouShow;
				}else if(OpenIABManager.DefaultOpenIABManager().getFailedEvent()){
					OpenIABManager.DefaultOpenIABManager().resetFailedEvent();
					stateMenu = BuyLevelsMenuState.errorShow;
				}
			break;
			
			case BuyLevelsMenuState.thankYouShow:
				// Because && short-circuits, the thank-you fade is not called until the hide
				// product is nonzero, so it starts after the prompt has left.
				if(	buyText.anim("hide_menu",typeAnimGui.slideVerticalHide,0.8f) * buyYesButton.anim("hide_menu",typeAnimGui.slideVerticalHide,0.9f) * buyNoButton.anim("hide_menu",typeAnimGui.slideVerticalHide,1f) != 0 &&
					thankYouText.anim("show_thank",typeAnimGui.fadeShow,0.75f) * exitBackgroundBlue.anim("show_thank",typeAnimGui.fadeShow,0.75f) != 0){
					stateMenu = BuyLevelsMenuState.thankYouWait;
				}
			break;
			case BuyLevelsMenuState.thankYouWait:
				if(thankYouText.anim("wait_thank",typeAnimGui.wait,1.5f) != 0 ){
					stateMenu = BuyLevelsMenuState.thankYouHide;
				}
			break;
			case BuyLevelsMenuState.thankYouHide:
				if(thankYouText.anim("hide_thank",typeAnimGui.fadeHide,0.75f) * exitBackgroundBlue.anim("hide_thank",typeAnimGui.fadeHide,0.75f) != 0){
					LevelsManager.DefaultLevelsManager().startLevel(LevelsManager.DefaultLevelsManager().lastUnlocked());
					
				}
			break;
			
			case BuyLevelsMenuState.errorShow:
				// Same sequence as the thank-you branch, but with the error text and a 2.5 second
				// wait.
				if(	buyText.anim("hide_menu",typeAnimGui.slideVerticalHide,0.8f) * buyYesButton.anim("hide_menu",typeAnimGui.slideVerticalHide,0.9f) * buyNoButton.anim("hide_menu",typeAnimGui.slideVerticalHide,1f) != 0 &&
					errorText.anim("show_error",typeAnimGui.fadeShow,0.75f) * exitBackgroundBlue.anim("show_error",typeAnimGui.fadeShow,0.75f) != 0){
					stateMenu = BuyLevelsMenuState.errorWait;
				}
			break;
			case BuyLevelsMenuState.errorWait:
				if(errorText.anim("wait_error",typeAnimGui.wait,2.5f) != 0){
					stateMenu = BuyLevelsMenuState.errorHide;
				}
			break;
			case BuyLevelsMenuState.errorHide:
				if(errorText.anim("hide_error",typeAnimGui.fadeHide,0.75f) * exitBackgroundBlue.anim("hide_error",typeAnimGui.fadeHide,0.75f) != 0){
					changeMenu(menuType.MainMenu);
				}
			break;
			case BuyLevelsMenuState.returnMenu:
				if(	buyText.anim("hide_menu",typeAnimGui.slideVerticalHide,0.8f) * buyYesButton.anim("hide_menu",typeAnimGui.slideVerticalHide,0.9f) * buyNoButton.anim("hide_menu",typeAnimGui.slideVerticalHide,1f) != 0){
					changeMenu(menuType.MainMenu);
				}
			break;
			
		}
		
	}
	
	public virtual void  changeMenu (menuType menu){
		// The result of each element's destroy() is passed to Unity's Destroy before Menus is
		// asked to switch.
		Destroy(exitBackgroundBlue.destroy());
		Destroy(thankYouText.destroy());
		Destroy(errorText.destroy());
		Destroy(buyNoButton.destroy());
		Destroy(buyYesButton.destroy());
		Destroy(buyText.destroy());
		menus.setMenu(menu);
	}
}
