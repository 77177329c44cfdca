/*
 * Runs the title screen as a per-frame state machine: Start creates every label, button and
 * background as components on this GameObject, and Update switches on stateMenu to play entry
 * animations, read single-touch input, fold a secondary menu in and out, and run an exit
 * confirmation overlay. Animated states multiply the results of several anim calls and advance
 * only when the product is nonzero, which happens only once every call in it returns nonzero.
 * Leaving the screen goes through changeMenu, which destroys all widgets before handing control to
 * Menus.
 */
using UnityEngine;

/// <summary>
/// States for MainMenu.Update; show is the initial state set in Start and wait is the idle state
/// that reads input.
/// </summary>
public enum mainMenuState{
	show,
	wait,
	showMenu,
	hideMenu,
	playButton,
	newGameButton,
	levelButton,
	optionsButton,
	creditsButton,
	easterEgg,
	exitMenuShow,
	exitMenuWait,
	exitMenuHide,
	exitMenuExit
}

public class MainMenu : MonoBehaviour {
	
	private Menus menus;
	/// <summary>
	/// Current case of the Update switch; input handlers and finished animations write the next
	/// value here.
	/// </summary>
	private mainMenuState stateMenu;
	/// <summary>
	/// True while the secondary menu (new game, level, options, credits) is folded out; chooses
	/// between the show and hide transitions and the two exit animations.
	/// </summary>
	private bool menuShow;
	/// <summary>
	/// Seconds the show/hide label has been held, summed from Time.deltaTime; reaching 4 opens the
	/// hidden menu.
	/// </summary>
	private float easterEggTimer;
	
	private Button playButton;
	private Text openMenuButton;
	private Text newGameButton;
	private Text levelButton;
	private Text optionsButton;
	private Text creditsButton;
	
	private Background exitBackground;
	private Background exitBackgroundBlue;
	private Text exitTitle;
	private Text byeByeTitle;
	
	private Button facebookButton;
	private Button twitterButton;
	private Button googleButton;
	
	public void Start(){
		// Menus is looked up by string name on the same GameObject and is only used in changeMenu
		// to switch screens.
		menus = (Menus)(gameObject.GetComponent("Menus"));
		stateMenu = mainMenuState.show;
		// Each init returns the widget, so hide can be chained and everything starts invisible
		// until its first animation. The z values put each exit title just above its background
		// (10.1 over 10, 20.1 over 20), and the blue farewell pair above the white confirmation
		// pair.
		exitBackground = (Background)(gameObject.AddComponent("Background"));(exitBackground.init("Textures/Interface/white_background", 10)).hide();
		exitBackgroundBlue = (Background)(gameObject.AddComponent("Background"));(exitBackgroundBlue.init("Textures/Interface/blue_background", 20)).hide();
		exitTitle = (Text)(gameObject.AddComponent("Text"));(exitTitle.init(new Vector3(0.5f,0.5f, 10.1f), "Tap on Screen to exit Cubot", Color.black , Screen.height/16)).hide();
		byeByeTitle = (Text)(gameObject.AddComponent("Text"));(byeByeTitle.init(new Vector3(0.5f,0.5f, 20.1f), "Bye Bye", Color.white , Screen.height/8)).hide();
		// Play button geometry is in pixels derived from screen height with integer division: at
		// height 800 the rect is (-400,-100,800,200) centered on the anchor and the font is 100.
		// hideMenu restores exactly these values.
		playButton = (Button)(gameObject.AddComponent("Button")); (playButton.init(new Vector3(0.5f,0.5f,0), "Play", Color.white , Screen.height/8, "Textures/Interface/button_blue", new Rect(-Screen.height/2,-Screen.height/8,Screen.height,Screen.height/4))).setPixelOffset(new Vector2(0f,Screen.height/64)).hide();
		openMenuButton = (Text)(gameObject.AddComponent("Text"));(openMenuButton.init(new Vector3(0.5f,0.1f,0), "Show menu", Color.black , Screen.height/16)).hide();
		// The four menu labels start below the visible area (y from -0.025 down to -0.4 in steps
		// of 0.125); showMenu moves each up by 0.5.
		newGameButton = (Text)(gameObject.AddComponent("Text"));(newGameButton.init(new Vector3(0.5f,-0.025f,0), "New game", Color.black , Screen.height/16)).hide();
		levelButton = (Text)(gameObject.AddComponent("Text"));(levelButton.init(new Vector3(0.5f,-0.15f,0), "Select level", Color.black , Screen.height/16)).hide();	
		optionsButton = (Text)(gameObject.AddComponent("Text"));(optionsButton.init(new Vector3(0.5f,-0.275f,0), "Options", Color.black , Screen.height/16)).hide();	
		creditsButton = (Text)(gameObject.AddComponent("Text"));(creditsButton.init(new Vector3(0.5f,-0.4f,0), "Credits", Color.black , Screen.height/16)).hide();	
		
		// Social buttons have no text and a zero font size, so they show only their texture; their
		// y of 0.9 places them along the top edge.
		facebookButton = (Button)(gameObject.AddComponent("Button")); (facebookButton.init(new Vector3(0.4f,0.9f,-0.1f), string.Empty, Color.white , 0, "Textures/Interface/socials_facebook", new Rect(-Screen.height/16, - Screen.height/16, Screen.height/8, Screen.height/8))).hide();
		twitterButton = (Button)(gameObject.AddComponent("Button")); (twitterButton.init(new Vector3(0.5f,0.9f,-0.1f), string.Empty, Color.white , 0, "Textures/Interface/socials_twitter", new Rect(-Screen.height/16, - Screen.height/16, Screen.height/8, Screen.height/8))).hide();
		googleButton = (Button)(gameObject.AddComponent("Button")); (googleButton.init(new Vector3(0.6f,0.9f,-0.1f), string.Empty, Color.white , 0, "Textures/Interface/socials_google", new Rect(-Screen.height/16, - Screen.height/16, Screen.height/8, Screen.height/8))).hide();
	}
	public void Update () {
		switch(stateMenu){
		case mainMenuState.show:
			// C# multiplication does not short-circuit, so every anim call in the product runs
			// each frame and all widgets animate together rather than one after another.
			if(playButton.anim("start_menu",typeAnimGui.slideVerticalShow,1) * openMenuButton.anim("start_menu",typeAnimGui.fadeShow,1) * facebookButton.anim("start_menu",typeAnimGui.slideInvertVerticalShow,0.5f) * twitterButton.anim("start_menu",typeAnimGui.slideInvertVerticalShow,0.6f) * googleButton.anim("start_menu",typeAnimGui.slideInvertVerticalShow,0.7f) != 0) stateMenu = mainMenuState.wait;
			break;
		case mainMenuState.wait:
			// pulsar back
			if(Input.GetKey(KeyCode.Escape)) stateMenu = mainMenuState.exitMenuShow;
			// Only exactly one touch is handled; with two or more fingers nothing here reacts.
			// Each button highlights via pressDown while touched and acts only on the frame the
			// touch ends over it.
			if(Input.touchCount == 1) {
				//Botons del menú principal
				if(playButton.hitTest(Input.touches[0].position)) {playButton.pressDown(); if(Input.touches[0].phase == TouchPhase.Ended )stateMenu = mainMenuState.playButton;}
				if( openMenuButton.hitTest(Input.touches[0].position)) {
					openMenuButton.pressDown();
					// Example: at 60 frames per second, holding the label for about 240 frames
					// reaches 4 seconds and selects easterEgg, unless the touch ends in that same
					// frame, because the Ended branch below runs afterwards and overrides the
					// state.
					easterEggTimer+= Time.deltaTime;
					if(easterEggTimer>=4)stateMenu = mainMenuState.easterEgg;
					if(Input.touches[0].phase == TouchPhase.Ended ) {easterEggTimer=0; if(menuShow) stateMenu = mainMenuState.hideMenu; else stateMenu = mainMenuState.showMenu;}
				}else {easterEggTimer=0;}
				
				if(newGameButton.hitTest(Input.touches[0].position)) {newGameButton.pressDown(); if(Input.touches[0].phase == TouchPhase.Ended )stateMenu = mainMenuState.newGameButton;}
				if(levelButton.hitTest(Input.touches[0].position)) {levelButton.pressDown(); if(Input.touches[0].phase == TouchPhase.Ended )stateMenu = mainMenuState.levelButton;}
				if(optionsButton.hitTest(Input.touches[0].position)) {optionsButton.pressDown(); if(Input.touches[0].phase == TouchPhase.Ended )stateMenu = mainMenuState.optionsButton;}
				if(creditsButton.hitTest(Input.touches[0].position)) {creditsButton.pressDown(); if(Input.touches[0].phase == TouchPhase.Ended )stateMenu = mainMenuState.creditsButton;}
				
				//Social Button
				if(facebookButton.hitTest(Input.touches[0].position)) {facebookButton.pressDown(); if(Input.touches[0].phase == TouchPhase.Ended )Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https://play.google.com/store/apps/details?id=com.examplestudio.cubot&picture=http://games.studio.example/data/uploads/logo.png&name=Cubot+a+PuzzleGame+with+Cubes&description=%23Cubot+an+amazing+%23PuzzleGame+with+an+easy+gameplay+%23AndroidGame+%23IndieDev&redirect_uri=http://games.studio.example/cubot");}
				if(twitterButton.hitTest(Input.touches[0].position)) {twitterButton.pressDown(); if(Input.touches[0].phase == TouchPhase.Ended )Application.OpenURL("https://twitter.com/share?url=http://games.studio.example/cubot&text=%23Cubot+an+amazing+%23PuzzleGame+with+an+easy+gameplay+%23AndroidGame+%23IndieDev");}
				if(googleButton.hitTest(Input.touches[0].position)) {googleButton.pressDown(); if(Input.touches[0].phase == TouchPhase.Ended )Application.OpenURL("https://plus.google.com/share?url=http://games.studio.example/cubot");}
			}
			break;
		
		
		//MENÚ
		case mainMenuState.showMenu:
			// The flag and label text are set on the first frame so a later press of the same
			// label toggles back to hideMenu.
			menuShow = true;
			openMenuButton.setText("Hide menu");
			
			newGameButton.show();
			levelButton.show();
			optionsButton.show();
			creditsButton.show();
			// Play button shrinks (at height 800: rect about (-267,-67,533,133), font 66) and
			// moves up to y 0.8, while the menu labels rise into view and the social buttons slide
			// away. The same "show_menu" name is shared by every animation in this transition.
			if(
				playButton.toPixelOffset(new Vector2(0f,Screen.height/96)).scale(new Rect(-Screen.height/3, -Screen.height/12,Screen.height/1.5f, Screen.height/6), Screen.height/12).translate(new Vector3(0.5f,0.8f,0)).anim("show_menu", typeAnimGui.transform, 0.4f) *
				openMenuButton.translate(new Vector3(0.5f,0.6f,0)).anim("show_menu", typeAnimGui.transform, 0.3f) *
				newGameButton.translate(new Vector3(0.5f,0.475f,0)).anim("show_menu", typeAnimGui.transform, 0.35f) *
				levelButton.translate(new Vector3(0.5f,0.35f,0)).anim("show_menu", typeAnimGui.transform, 0.4f) *
				optionsButton.translate(new Vector3(0.5f,0.225f,0)).anim("show_menu", typeAnimGui.transform, 0.45f) * 
				creditsButton.translate(new Vector3(0.5f,0.1f,0)).anim("show_menu", typeAnimGui.transform, 0.5f) *
				facebookButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.5f) * twitterButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.6f) * googleButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.7f) != 0) stateMenu = mainMenuState.wait;
			break;
		case mainMenuState.hideMenu:
			menuShow = false;
			openMenuButton.setText("Show menu");
			
			// Reverses showMenu with the Start geometry. The menu labels are hidden only after the
			// whole transition returns nonzero, so they stay visible while sliding back down.
			if(
				playButton.toPixelOffset(new Vector2(0f,Screen.height/64)).scale(new Rect(-Screen.height/2, -Screen.height/8,Screen.height, Screen.height/4), Screen.height/8).translate(new Vector3(0.5f,0.5f,0)).anim("hide_menu", typeAnimGui.transform, 0.4f)  *
				openMenuButton.translate(new Vector3(0.5f,0.1f,0)).anim("hide_menu", typeAnimGui.transform, 0.5f) *
				newGameButton.translate(new Vector3(0.5f,-0.025f,0)).anim("hide_menu", typeAnimGui.transform, 0.45f) *
				levelButton.translate(new Vector3(0.5f,-0.15f,0)).anim("hide_menu", typeAnimGui.transform, 0.4f) *	
				optionsButton.translate(new Vector3(0.5f,-0.275f,0)).anim("hide_menu", typeAnimGui.transform, 0.35f) * 
				creditsButton.translate(new Vector3(0.5f,-0.4f,0)).anim("hide_menu", typeAnimGui.transform, 0.3f) * 
				facebookButton.anim("hide_menu",typeAnimGui.slideInvertVerticalShow,0.5f) * twitterButton.anim("hide_menu",typeAnimGui.slideInvertVerticalShow,0.6f) * googleButton.anim("hide_menu",typeAnimGui.slideInvertVerticalShow,0.7f) != 0) {stateMenu = mainMenuState.wait; newGameButton.hide(); levelButton.hide();optionsButton.hide();creditsButton.hide();}
			break;
		
		//BOTONS DEL MENÚ
		//PLAY
		case mainMenuState.playButton:
			// The exit animation depends on layout: with the menu open the five labels slide out
			// sideways (the social buttons are already gone); with it closed the show/hide label
			// fades and the social buttons slide away.
			if(menuShow) {
				// lastUnlocked returning 0 sends the player to episode selection instead of
				// starting a level; any other value is started directly.
				if(playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * newGameButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0) if(LevelsManager.DefaultLevelsManager().lastUnlocked() != 0) LevelsManager.DefaultLevelsManager().startLevel(LevelsManager.DefaultLevelsManager().lastUnlocked()); else changeMenu(menuType.EpisodeSelectionMenu);
			} else{
				if(playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.fadeHide,0.3f) * facebookButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.5f) * twitterButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.6f) * googleButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.7f) != 0) if(LevelsManager.DefaultLevelsManager().lastUnlocked() != 0) LevelsManager.DefaultLevelsManager().startLevel(LevelsManager.DefaultLevelsManager().lastUnlocked()); else changeMenu(menuType.EpisodeSelectionMenu);
			}
			break;
		
		//NEW GAME
		case mainMenuState.newGameButton:
			// New game always starts level 1, whatever lastUnlocked returns.
			if(playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * newGameButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0)LevelsManager.DefaultLevelsManager().startLevel(1);
			break;
		//LEVEL
		case mainMenuState.levelButton:
			if(playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * newGameButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0) changeMenu(menuType.EpisodeSelectionMenu);
			break;
		//OPTIONS
		case mainMenuState.optionsButton:
			if(playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * newGameButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0) changeMenu(menuType.OptionsMenu);
			break;
		//CREDITS
		case mainMenuState.creditsButton:
			if(playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * newGameButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0) changeMenu(menuType.CreditsMenu);
			break;
		//EASTER EGG
		case mainMenuState.easterEgg:
			// Same two exit layouts as the play case, ending in the easter egg screen.
			if(menuShow) {
				if(playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.2f) * newGameButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.3f) * levelButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.4f) * optionsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.5f) * creditsButton.anim("exit_menu",typeAnimGui.slideHorizontalHide,0.6f) != 0) changeMenu(menuType.EasterEggMenu);
			} else{
				if(playButton.anim("exit_menu",typeAnimGui.slideVerticalHide,0.5f) * openMenuButton.anim("exit_menu",typeAnimGui.fadeHide,0.3f) * facebookButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.5f) * twitterButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.6f) * googleButton.anim("show_menu",typeAnimGui.slideInvertVerticalHide,0.7f) != 0) changeMenu(menuType.EasterEggMenu);
			}
			break;
		
		//EXIT
		case mainMenuState.exitMenuShow:
			// Fades in the white overlay and its prompt; input is ignored until both animations
			// return nonzero.
			if(	exitBackground.anim("show_exit", typeAnimGui.fadeShow, 0.5f) * exitTitle.anim("show_exit", typeAnimGui.fadeShow, 0.5f) != 0 )stateMenu = mainMenuState.exitMenuWait;
			break;
		case mainMenuState.exitMenuWait:
			// Any single touch confirms quitting. The timeout check below runs afterwards in the
			// same frame, so if it also fires then it wins and the overlay closes instead.
			if(Input.touchCount == 1) stateMenu = mainMenuState.exitMenuExit;
			// With no touch, the prompt stays for the 1.5 second wait animation and then the
			// overlay closes.
			if(exitTitle.anim("wait_exit", typeAnimGui.wait, 1.5f) != 0 ) stateMenu = mainMenuState.exitMenuHide;
			break;
		case mainMenuState.exitMenuHide:
			// Fades the overlay out and returns to normal input handling in wait.
			if(	exitBackground.anim("hide_exit", typeAnimGui.fadeHide, 0.5f) * exitTitle.anim("hide_exit", typeAnimGui.fadeHide, 0.5f) != 0 )stateMenu = mainMenuState.wait;
			break;
		case mainMenuState.exitMenuExit:
			// The blue farewell screen fades in over 0.75 seconds while the prompt fades over 1.5,
			// so the application quits only after the slower fade also returns nonzero.
			if(	exitBackgroundBlue.anim("hide_exit", typeAnimGui.fadeShow, 0.75f) * byeByeTitle.anim("hide_exit", typeAnimGui.fadeShow, 0.75f) * exitTitle.anim("hide_exit", typeAnimGui.fadeHide, 1.5f) != 0 )Application.Quit();
			break;
		}
	}
	//SetMenus
	public void changeMenu (menuType menu){
		//Play
		Destroy(playButton.destroy());
		Destroy(openMenuButton.destroy());
		Destroy(newGameButton.destroy());
		Destroy(levelButton.destroy());
		Destroy(optionsButton.destroy());
		Destroy(creditsButton.destroy());
		//Exit
		Destroy(exitBackground.destroy());
		Destroy(exitBackgroundBlue.destroy());
		Destroy(byeByeTitle.destroy());
		Destroy(exitTitle.destroy());
		// Social
		Destroy(facebookButton.destroy());
		Destroy(twitterButton.destroy());
		Destroy(googleButton.destroy());
		
		// Called last, after all widgets of this screen are destroyed.
		menus.setMenu(menu);
	}

}
