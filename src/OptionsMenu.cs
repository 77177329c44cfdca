/*
 * Builds and runs an options screen that slides its labels and buttons in, then waits for a single
 * touch or the Escape key. From there the player can return to the main menu, clear saved level
 * progress behind a Yes/No confirmation, or toggle music and sound. Start creates every Text and
 * Button component hidden on this GameObject and reads the current music and sound flags. Update
 * then runs a state machine over optionsMenuState, leaving each animating state only once every
 * anim call it makes returns nonzero. Toggles commit their new flag after the swap animation ends,
 * and leaving destroys every created component before handing control to Menus.
 */
using UnityEngine;

/// <summary>
/// States of the Update state machine; every state except wait and returnMenu goes back to wait
/// once its animations report completion.
/// </summary>
public enum optionsMenuState{
	show,
	wait,
	returnMenu,
	deleteDataMenu,
	deleteDataMenuYes,
	deleteDataMenuNo,
	switchMusic,
	switchSound
}

[System.Serializable]
public class OptionsMenu : MonoBehaviour {

	/// <summary>
	/// Looked up in Start and used by changeMenu, so Start must have run before the menu can be
	/// left.
	/// </summary>
	private Menus menus;
	
	private optionsMenuState stateMenu;
		
	private Text returnMenuButton;
	
	private Text	  deleteSaveText;
	private Button  deleteSaveButton;
	private Button  deleteSaveYesButton;
	private Button  deleteSaveNoButton;
	
	private Text	  soundText;
	private Button  activeSoundButton;
	private Button  unactiveSoundButton;
	
	private Button  activeMusicButton;
	private Button  unactiveMusicButton;
	
	private Text	cubotVersionTitreText;
	private Text	cubotVersionText;
	
	/// <summary>
	/// Pick which button of each toggle pair is shown and pressed: true shows the green "Music" or
	/// "Sound" button (the unactive field), false the purple "No Music" or "No Sound" one.
	/// </summary>
	private bool musicActivate;
	private bool soundActivate;
	
	public void Start () {
		
		// Fetched by type name string; changeMenu calls setMenu on it without a null check.
		menus = (Menus)	gameObject.GetComponent("Menus");
		
		musicActivate = MusicManager.DefaultMusicManager().getActivateMusic();
		soundActivate = MusicManager.DefaultMusicManager().getActivateSound();
				
		stateMenu = optionsMenuState.show;
				
		// Every element is created hidden so the show state can animate it in; font size uses
		// integer division, e.g. 1080 / 16 = 67 on a 1080-pixel-tall screen.
		returnMenuButton = (Text)gameObject.AddComponent("Text");		
		returnMenuButton.init( new Vector3(0.5f, 0.1f, 0.1f), "Main menu", Color.black, Screen.height / 16).hide();
		
		cubotVersionTitreText = (Text)gameObject.AddComponent("Text");
		cubotVersionTitreText.init( new Vector3(0.1f, 0.75f, 0.1f), "Cubot version : ", Color.black, Screen.height / 16).setAlignment( TextAlignment.Left).setAnchor(TextAnchor.LowerLeft).hide();		
		cubotVersionText = (Text)gameObject.AddComponent("Text");
		cubotVersionText.init( new Vector3(0.9f, 0.75f, 0.1f), GlobalVariables.appName + " " + GlobalVariables.appVersion, Color.black, Screen.height / 16).setAlignment( TextAlignment.Left).setAnchor(TextAnchor.LowerRight).hide();
		
		deleteSaveText = (Text)gameObject.AddComponent("Text");
		deleteSaveText.init( new Vector3(0.1f, 0.35f, 0.1f), "Clear progress : ", Color.black, Screen.height / 16).setAlignment( TextAlignment.Left).setAnchor(TextAnchor.LowerLeft).hide();
		
		deleteSaveButton = (Button)gameObject.AddComponent("Button");
		// The hit rect runs from -h/2 to 0, left of the anchor, and the x offset -h/4 is half that
		// width; at h = 1080 that is -540..0 with offset -270.
		deleteSaveButton.init( new Vector3(0.9f, 0.35f, 0f), "Clear", Color.white, Screen.height / 16, "Textures/Interface/button_blue", new Rect(-Screen.height/2, -Screen.height/16,  Screen.height/2, Screen.height/8)).setPixelOffset( new Vector2(-Screen.height/4, Screen.height/128) ).hide();
		
		deleteSaveNoButton = (Button)gameObject.AddComponent("Button");
		// Shares the Clear button's anchor but spans only -h/4.25..0, about -254..0 at h = 1080,
		// with offset half that width.
		deleteSaveNoButton.init( new Vector3(0.9f, 0.35f, 0f), "No", Color.white, Screen.height / 16, "Textures/Interface/button_purple", new Rect(- (Screen.height)/4.25f, -(Screen.height)/16,  (Screen.height)/4.25f, (Screen.height)/8)).setPixelOffset( new Vector2(-(Screen.height)/8.5f, (Screen.height)/128) ).hide();
		deleteSaveYesButton = (Button)gameObject.AddComponent("Button");
		// Multiplying by 1f forces float division; on 1920x1080, 1080 / 1920 = 0.5625, halved is
		// 0.28125, so Yes anchors at x = 0.61875 and its rect extends rightwards from 0.
		deleteSaveYesButton.init( new Vector3(0.9f-Screen.height/(Screen.width*1f)/2f, 0.35f, 0f), "Yes", Color.white, Screen.height / 16, "Textures/Interface/button_green", new Rect(0f, -Screen.height/16,  Screen.height/4.25f, Screen.height/8)).setPixelOffset( new Vector2((Screen.height)/8.5f, (Screen.height)/128) ).hide();
		
		
		soundText = (Text)gameObject.AddComponent("Text");
		soundText.init( new Vector3(0.1f, 0.55f, 0.1f), "Sound & Music : ", Color.black, Screen.height / 16).setAlignment( TextAlignment.Left).setAnchor(TextAnchor.LowerLeft).hide();
		
		unactiveSoundButton = (Button)gameObject.AddComponent("Button");
		// Each Sound pair and each Music pair sits at the same anchor and size, so only the one
		// matching the flag is shown at a time.
		unactiveSoundButton.init( new Vector3(0.9f, 0.55f, 0f), "Sound", Color.white, Screen.height / 16, "Textures/Interface/button_green", new Rect(- Screen.height/3, -Screen.height/16,  Screen.height/3, Screen.height/8)).setPixelOffset( new Vector2(-(Screen.height)/6, (Screen.height)/128) ).hide();
		activeSoundButton = (Button)gameObject.AddComponent("Button");
		activeSoundButton.init( new Vector3(0.9f, 0.55f, 0f), "No Sound", Color.white, Screen.height / 16, "Textures/Interface/button_purple", new Rect(- (Screen.height)/3, -(Screen.height)/16,  (Screen.height)/3, (Screen.height)/8)).setPixelOffset( new Vector2(-(Screen.height)/6, (Screen.height)/128) ).hide();
		unactiveMusicButton = (Button)gameObject.AddComponent("Button");
		// The music pair is shifted left by h/w / 2.75, e.g. 0.5625 / 2.75 ≈ 0.205 giving x ≈
		// 0.695 on 1920x1080.
		unactiveMusicButton.init( new Vector3(0.9f-Screen.height/(Screen.width*1f)/2.75f, 0.55f, 0f), "Music", Color.white, Screen.height / 16, "Textures/Interface/button_green", new Rect(- Screen.height/3, -Screen.height/16,  Screen.height/3, Screen.height/8)).setPixelOffset( new Vector2(-(Screen.height)/6, (Screen.height)/128) ).hide();
		activeMusicButton = (Button)gameObject.AddComponent("Button");
		activeMusicButton.init( new Vector3(0.9f-Screen.height/(Screen.width*1f)/2.75f, 0.55f, 0f), "No Music", Color.white, Screen.height / 16, "Textures/Interface/button_purple", new Rect(- (Screen.height)/3, -(Screen.height)/16,  (Screen.height)/3, (Screen.height)/8)).setPixelOffset( new Vector2(-(Screen.height)/6, (Screen.height)/128) ).hide();
	}
	
	public void Update () {
		switch (stateMenu) {
			case optionsMenuState.show :
				// Multiplication does not short-circuit, so every anim call runs each frame even
				// after some have finished; the product is nonzero only when all of them return
				// nonzero.
				if(returnMenuButton.anim("show_menu",typeAnimGui.slideVerticalShow, 1) *
				   cubotVersionTitreText.anim("show_menu",typeAnimGui.slideInvertHorizontalShow, 1) *
				   cubotVersionText.anim("show_menu",typeAnimGui.slideHorizontalShow, 1) *
				   deleteSaveText.anim("show_menu",typeAnimGui.slideInvertHorizontalShow, 1) *
				   deleteSaveButton.anim("show_menu",typeAnimGui.slideHorizontalShow, 1) *
				   soundText.anim("show_menu",typeAnimGui.slideInvertHorizontalShow, 1) *
				   showMusic() * showSound() != 0) {
					stateMenu = optionsMenuState.wait;
				}
				break;
			case optionsMenuState.wait :
				// Checked before the touch tests below, which run in the same frame and can
				// overwrite this state.
				if (Input.GetKey(KeyCode.Escape)) {
					stateMenu = optionsMenuState.returnMenu;
				}
				// Only a single touch is handled; pressDown is called on every frame the finger is
				// over a button, and the state changes only when the touch ends over it.
				if (Input.touchCount == 1) {
					if (returnMenuButton.hitTest( (Vector3) Input.touches[0].position)) { 
						returnMenuButton.pressDown();
						if (Input.touches[0].phase == TouchPhase.Ended) {
							stateMenu = optionsMenuState.returnMenu;
						}
					}
					if (deleteSaveButton.hitTest( (Vector3) Input.touches[0].position)) { 
						deleteSaveButton.pressDown();
						if (Input.touches[0].phase == TouchPhase.Ended) {
							stateMenu = optionsMenuState.deleteDataMenu;
						}
					}
					if (deleteSaveYesButton.hitTest( (Vector3) Input.touches[0].position)) { 
						deleteSaveYesButton.pressDown();
						if (Input.touches[0].phase == TouchPhase.Ended) {
							stateMenu = optionsMenuState.deleteDataMenuYes;
						}
					}
					if (deleteSaveNoButton.hitTest( (Vector3) Input.touches[0].position)) { 
						deleteSaveNoButton.pressDown();
						if (Input.touches[0].phase == TouchPhase.Ended) {
							stateMenu = optionsMenuState.deleteDataMenuNo;
						}
					}
					// Both buttons of the pair are hit tested because they overlap; pressDown goes
					// to whichever one the flag says is shown.
					if (activeMusicButton.hitTest( (Vector3) Input.touches[0].position) || unactiveMusicButton.hitTest( (Vector3) Input.touches[0].position)) { 
						(musicActivate ? unactiveMusicButton : activeMusicButton).pressDown();
						if (Input.touches[0].phase == TouchPhase.Ended) {
							stateMenu = optionsMenuState.switchMusic;
						}
					}
					if (activeSoundButton.hitTest( (Vector3) Input.touches[0].position) || unactiveSoundButton.hitTest( (Vector3) Input.touches[0].position)) { 
						(soundActivate ? unactiveSoundButton : activeSoundButton).pressDown();
						if (Input.touches[0].phase == TouchPhase.Ended) {
							stateMenu = optionsMenuState.switchSound;
						}
					}
				}
				break;
			case optionsMenuState.returnMenu :
				// Buttons not currently shown contribute 1 through getIsShow, so they cannot hold
				// the product at zero.
				if( returnMenuButton.anim("hide_menu", typeAnimGui.fadeHide, 1) *
				    deleteSaveText.anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 1) *
				    cubotVersionTitreText.anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 1) *
				    cubotVersionText.anim("hide_menu",typeAnimGui.slideHorizontalHide, 1) *
				    (deleteSaveButton.getIsShow() 		? deleteSaveButton.anim(		"hide_menu",	typeAnimGui.slideHorizontalHide	, 1) :1) *
				    (deleteSaveYesButton.getIsShow() 	? deleteSaveYesButton.anim(		"hide_menu",	typeAnimGui.slideHorizontalHide	, 1) :1) *
				    (deleteSaveNoButton.getIsShow() 	? deleteSaveNoButton.anim(		"hide_menu",	typeAnimGui.slideHorizontalHide	, .9f) :1) *
				    soundText.anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 1) *
				    (activeSoundButton.getIsShow()    ? activeSoundButton.anim(		"hide_menu",	typeAnimGui.slideHorizontalHide	, .9f) :1) *
				    (unactiveSoundButton.getIsShow()  ? unactiveSoundButton.anim(	"hide_menu",	typeAnimGui.slideHorizontalHide	, .9f) :1) *
				    (activeMusicButton.getIsShow()    ? activeMusicButton.anim(		"hide_menu",	typeAnimGui.slideHorizontalHide	, 1) :1) *
				    (unactiveMusicButton.getIsShow()  ? unactiveMusicButton.anim(	"hide_menu",	typeAnimGui.slideHorizontalHide	, 1) :1)
				   != 0) {
					changeMenu(menuType.MainMenu);
				}
				break;
			case optionsMenuState.deleteDataMenu :
				// Swaps the Clear button out and the Yes and No buttons in, then returns to wait
				// with the confirmation visible.
				if( deleteSaveButton.anim(		"show_delete_valide",	typeAnimGui.slideVerticalHide,	1) *
				    deleteSaveYesButton.anim(	"show_delete_valide",	typeAnimGui.slideVerticalShow,	.9f) *
				    deleteSaveNoButton.anim(	"show_delete_valide",	typeAnimGui.slideVerticalShow,	1) 
				   != 0) { 
					stateMenu = optionsMenuState.wait;				
				}
				break;
			case optionsMenuState.deleteDataMenuYes :
				// Runs the same reverse swap as the No branch; the only difference is the
				// clearLevels call after it.
				if( deleteSaveButton.anim(		"hide_delete_valide",	typeAnimGui.slideVerticalShow,	1) *
				    deleteSaveYesButton.anim(	"hide_delete_valide",	typeAnimGui.slideVerticalHide,	.9f) *
				    deleteSaveNoButton.anim(	"hide_delete_valide",	typeAnimGui.slideVerticalHide,	1) 
				   != 0) { 
					// Progress is cleared once, only after the swap animation completes, and the
					// state leaves immediately so it is not repeated.
					LevelsManager.DefaultLevelsManager().clearLevels();
					stateMenu = optionsMenuState.wait;				
				}
				break;
			case optionsMenuState.deleteDataMenuNo :
				if( deleteSaveButton.anim(		"hide_delete_valide",	typeAnimGui.slideVerticalShow,	1) *
				    deleteSaveYesButton.anim(	"hide_delete_valide",	typeAnimGui.slideVerticalHide,	.9f) *
				    deleteSaveNoButton.anim(	"hide_delete_valide",	typeAnimGui.slideVerticalHide,	1) 
				   != 0) { 
					stateMenu = optionsMenuState.wait;				
				}
				break;
			case optionsMenuState.switchMusic :
				// switchMusic returns 0 while animating, keeping this state so the animation
				// advances on the next frame.
				if( switchMusic() != 0) {
					stateMenu = optionsMenuState.wait;
				}
				break;
			case optionsMenuState.switchSound :
				if( switchSound() != 0) {
					stateMenu = optionsMenuState.wait;
				}
				break;
			default :	break;
		}
	}
	
	/// <summary>
	/// Destroys each of the twelve components Start created, passing each destroy() result to
	/// Unity's Destroy, then asks Menus to show the requested menu.
	/// </summary>
	public void changeMenu(menuType menu) {
				
		Destroy( returnMenuButton.destroy());
		
		Destroy( deleteSaveText.destroy());
		Destroy( deleteSaveButton.destroy());
		Destroy( deleteSaveYesButton.destroy());
		Destroy( deleteSaveNoButton.destroy());
		
		Destroy( soundText.destroy());
		Destroy( activeSoundButton.destroy());
		Destroy( unactiveSoundButton.destroy());
		Destroy( activeMusicButton.destroy());
		Destroy( unactiveMusicButton.destroy());
		
		Destroy( cubotVersionTitreText.destroy());
		Destroy( cubotVersionText.destroy());
				
		menus.setMenu(menu);
	}
	
	/// <summary>
	/// Animates in only the music button matching the current flag and returns its anim result,
	/// which Update folds into the show product.
	/// </summary>
	public int showMusic () {
		if (!musicActivate) {
			return activeMusicButton.anim("show_music", typeAnimGui.slideHorizontalShow, .9f);
		} else {
			return unactiveMusicButton.anim("show_music", typeAnimGui.slideHorizontalShow, .9f);
		}
	}
	
	/// <summary>
	/// Hides the currently shown music button and shows the other; the flag, PlayerPrefs and
	/// MusicManager change only after both animations return nonzero.
	/// </summary>
	public int switchMusic () {
		if (musicActivate) {
			if( unactiveMusicButton.anim("hide_music", typeAnimGui.slideVerticalHide, 1) * activeMusicButton.anim("show_music", typeAnimGui.slideVerticalShow, 1) != 0) {
				musicActivate = false;
				// Stores the setting as 0 or 1 under "music_activate" so it outlasts the session.
				PlayerPrefs.SetInt("music_activate", 0);
				MusicManager.DefaultMusicManager().setActivateMusic(false);
				return 1;
			} else 
			{
				// Returning 0 leaves musicActivate untouched, so the same branch is taken again
				// next frame until the swap completes.
				return 0;
			}
			

		} else {
			if( activeMusicButton.anim("hide_music", typeAnimGui.slideVerticalHide, 1) * unactiveMusicButton.anim("show_music", typeAnimGui.slideVerticalShow, 1) != 0) {
				musicActivate = true;
				PlayerPrefs.SetInt("music_activate", 1);
				MusicManager.DefaultMusicManager().setActivateMusic(true);
				return 1;
			} else 
			{
				return 0;
			}
		
		}
	}
	
	/// <summary>
	/// Same as showMusic for the sound pair, returning the anim result of the button matching
	/// soundActivate.
	/// </summary>
	public int showSound () {
		if (!soundActivate) {
			return activeSoundButton.anim("show_sound", typeAnimGui.slideHorizontalShow, 1);
		} else {
			return unactiveSoundButton.anim("show_sound", typeAnimGui.slideHorizontalShow, 1);
		}
	}
	
	/// <summary>
	/// Mirrors switchMusic for sound, persisting under "sound_activate" and updating MusicManager
	/// only once the swap animations complete.
	/// </summary>
	public int switchSound () {
		if (soundActivate) {
			if( unactiveSoundButton.anim("hide_sound", typeAnimGui.slideVerticalHide, 1) * activeSoundButton.anim("show_sound", typeAnimGui.slideVerticalShow, 1) != 0) {
				soundActivate = false;
				PlayerPrefs.SetInt("sound_activate", 0);
				MusicManager.DefaultMusicManager().setActivateSound(false);
				return 1;
			} else 
			{
				return 0;
			}
		} else {
			if( activeSoundButton.anim("hide_sound", typeAnimGui.slideVerticalHide, 1) * unactiveSoundButton.anim("show_sound", typeAnimGui.slideVerticalShow, 1) != 0) {
				soundActivate = true;
				// Written as 1 here and 0 in the other branch, matching the new soundActivate
				// value.
				PlayerPrefs.SetInt("sound_activate", 1);
				MusicManager.DefaultMusicManager().setActivateSound(true);
				return 1;
			} else 
			{
				return 0;
			}
		}
	}
}
