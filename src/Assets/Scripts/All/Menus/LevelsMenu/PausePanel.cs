/*
 * Runs an in-game pause overlay as a per-frame state machine over pausePanelState. Start builds
 * every text and button as a component on this GameObject, all hidden, with labels fixed from the
 * level data and the Cubot count at that moment. Update animates the pause widgets in, then sits
 * in wait for Escape or a single touch. It then runs the chosen transition: close and resume,
 * restart, return to the Menus scene, or open the solution prompt and buy or show the solution.
 * Finish is reached only from closeMenu; it destroys all widgets and calls game.onResumeGame.
 */
using UnityEngine;

/// <summary>
/// openMenu and closeMenu fade the whole panel in and out. showHelp, hideHelp and activeHelp swap
/// between the pause widgets and the solution prompt. restartButton, menuButton and showSolution
/// animate the pause widgets out and then leave the level.
/// </summary>
public enum pausePanelState{
	openMenu,
	wait,
	closeMenu,
	restartButton,
	menuButton,
	showHelp,
	hideHelp,
	activeHelp,
	showSolution
}


[System.Serializable]
public class PausePanel : MonoBehaviour
{
	
	Game game;
	
	pausePanelState statePanel;
	Background whiteBackground;
	Text levelNumText;
	Text levelNameText;
	Text nbrMoveText;
	Text bestMoveText;
	Text worldBestMoveText;
	
	Button resumeButton;
	Button restartButton;
	Button menuButton;
	Button helpButton;
	
	Text helpText;
	Text helpInfo;
	Button helpYesButton;
	Button helpNoButton;
	/// <summary>
	/// True while the solution prompt, not the pause widgets, is on screen during wait; Escape uses
	/// it to choose between closing the panel and going back from the prompt.
	/// </summary>
	bool helpMenu;
	
    public virtual void Start () {
	
		// Game is expected as a sibling component on the same GameObject, and every level lookup
		// below goes through its getLevelNum.
		game = (Game)gameObject.GetComponent("Game");
	
		statePanel = pausePanelState.openMenu;
		helpMenu = false;
		
		// Every widget is added to this same GameObject and starts hidden; the anim calls in
		// Update bring them on screen.
		whiteBackground = (Background)gameObject.AddComponent("Background");
		whiteBackground.init ("Textures/Interface/white_background", 100).hide ();
		
		levelNumText = (Text)gameObject.AddComponent("Text");
		levelNumText.init (
				new Vector3(0.295f,0.75f,100.1f),
				"Level "+LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getNumGroup(),
				Color.black,
				Screen.height/12
				).hide ();
		
		levelNameText = (Text)gameObject.AddComponent("Text");
		levelNameText.init (
				new Vector3(0.295f,0.65f,100.1f),
				"\""+LevelsManager.DefaultLevelsManager().getLevelName(game.getLevelNum())+"\"",
				new Color32(47,164,231,255),
				Screen.height/22
				).hide ();
		
		nbrMoveText = (Text)gameObject.AddComponent("Text");
		// The move count is read once here, so the label keeps the value it had when the panel
		// opened.
		nbrMoveText.init(
				new Vector3(0.295f,0.425f,100.1f),
				"Currently " + game.getNbrMove() + " moves",
				Color.black,
				Screen.height/12
				).hide ();		
		
		bestMoveText = (Text)gameObject.AddComponent("Text");
		// A stored best of 0 means no recorded finish and shows "Your Best Score : ???"; a best of
		// 12 shows "Your Best Score : 12".
		bestMoveText.init (
				new Vector3(0.295f,0.325f,100.1f),
				"Your Best Score : " + (LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getIsFinishNbrMove()==0?"???":LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getIsFinishNbrMove().ToString()),
				new Color32(47,164,231,255),
				Screen.height/22
				).hide ();				

		worldBestMoveText = (Text)gameObject.AddComponent("Text");
		worldBestMoveText.init (
				new Vector3(0.295f,0.25f,100.1f),
				"Best score : "+LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getIsWorldFinishNbrMove(),
				new Color32(47,164,231,255),
				Screen.height/22
				).hide ();				
		
		// The hit Rect is centred on the button's position, and the Screen.height divisions are
		// integer divisions. With Screen.height 960 it is Rect(-240, -60, 480, 120).
		resumeButton = (Button)gameObject.AddComponent("Button");
		resumeButton.init (
				new Vector3 (0.75f,0.775f,100.1f),
				"Resume",
				Color.white,
				Screen.height/16,
				"Textures/Interface/button_blue",
				new Rect(-Screen.height/4,-Screen.height/16,Screen.height/2,Screen.height/8)
				).setPixelOffset(new Vector2(0,Screen.height/96)).hide ();
		
		restartButton = (Button)gameObject.AddComponent("Button");
		restartButton.init (
				new Vector3(0.75f,0.525f,100.1f),
				"Restart",
				Color.white,
				Screen.height/16,
				"Textures/Interface/button_green",
				new Rect(-Screen.height/4,-Screen.height/16,Screen.height/2,Screen.height/8)
				).setPixelOffset(new Vector2(0,Screen.height/96)).hide ();
		
		helpButton = (Button)gameObject.AddComponent("Button");
		helpButton.init (
				new Vector3(0.75f,0.375f,100.1f),
				"Level Solution",
				Color.white,
				Screen.height/16,
				"Textures/Interface/button_purple",
				new Rect(-Screen.height/4,-Screen.height/16,Screen.height/2,Screen.height/8)
				).setPixelOffset(new Vector2(0,Screen.height/96)).hide ();
				
		
		menuButton = (Button)gameObject.AddComponent("Button");
		menuButton.init (
				new Vector3(0.75f,0.225f,100.1f),
				"Menu",
				Color.white,
				Screen.height/16,
				"Textures/Interface/button_red",
				new Rect(-Screen.height/4,-Screen.height/16,Screen.height/2,Screen.height/8)
				).setPixelOffset(new Vector2(0,Screen.height/96)).hide ();	

		// The prompt text and the helpNoButton label are chosen once here, depending on whether
		// the Cubot count is below GlobalVariables.costForUnlockHelp when Start runs.
		helpText = (Text)gameObject.AddComponent("Text");
		helpText.init (
				new Vector3(0.5f,0.8f,100.1f),
				LevelsManager.DefaultLevelsManager().getCubot()<GlobalVariables.costForUnlockHelp?"You have not enough Cubots :(":"Do you want the Solution ?",
				Color.black,
				Screen.height/12
				).hide ();
		helpInfo = (Text)gameObject.AddComponent("Text");
		helpInfo.init (
				new Vector3(0.5f,0.675f,100.1f),
				"You have "+LevelsManager.DefaultLevelsManager().getCubot()+" Cubots, unlock solution cost "+GlobalVariables.costForUnlockHelp+" Cubots",
				Color.black,
				Screen.height/16
				).hide ();
		helpYesButton = (Button)gameObject.AddComponent("Button");
		// Prompt buttons use a wider Rect through Screen.height/1.5f. At height 960 that is
		// Rect(-320, -60, 640, 120).
		helpYesButton.init (
				new Vector3(0.5f,0.45f,100.1f),
				"Yes, but it's not well",
				Color.white,
				Screen.height/16,
				"Textures/Interface/button_blue",
				new Rect(-Screen.height/3,-Screen.height/16,Screen.height/1.5f,Screen.height/8)
				).setPixelOffset(new Vector2(0,Screen.height/128)).hide ();
		helpNoButton = (Button)gameObject.AddComponent("Button");
		helpNoButton.init (
				new Vector3(0.5f,0.3f,100.1f),
				LevelsManager.DefaultLevelsManager().getCubot()<GlobalVariables.costForUnlockHelp?"Back":"No, I'm a Genius",
				Color.white,
				Screen.height/16,
				"Textures/Interface/button_green",
				new Rect(-Screen.height/3,-Screen.height/16,Screen.height/1.5f,Screen.height/8)
				).setPixelOffset(new Vector2(0,Screen.height/128)).hide ();
	
	}
	
	
	public virtual void Update () {
		switch(statePanel){
			case pausePanelState.openMenu:
				
				// The anim results are multiplied rather than combined with &&, so every widget's
				// anim is called each frame. The state moves to wait only in a frame where all of
				// them return nonzero.
				if(
					whiteBackground.anim("show_pauseMenu",typeAnimGui.fadeShow,0.8f)*
					levelNumText.anim("show_pauseMenu",typeAnimGui.slideVerticalShow,0.4f)*
					levelNameText.anim("show_pauseMenu",typeAnimGui.slideInvertHorizontalShow,0.45f)*
					nbrMoveText.anim("show_pauseMenu",typeAnimGui.slideVerticalShow,0.5f)*
					bestMoveText.anim("show_pauseMenu",typeAnimGui.slideInvertHorizontalShow,0.55f)*
					worldBestMoveText.anim("show_pauseMenu",typeAnimGui.slideInvertHorizontalShow,0.65f)*
					resumeButton.anim("show_pauseMenu",typeAnimGui.slideHorizontalShow,0.6f)*
					restartButton.anim("show_pauseMenu",typeAnimGui.slideHorizontalShow,0.7f)*
					helpButton.anim("show_pauseMenu",typeAnimGui.slideHorizontalShow,0.8f)*
					menuButton.anim("show_pauseMenu",typeAnimGui.slideHorizontalShow,0.9f)
					!= 0){
						statePanel = pausePanelState.wait;
				}
				break;
			case pausePanelState.closeMenu:
				// Same product rule for the hide animations, background included; Finish runs
				// once, in the frame where all ten return nonzero.
				if(
					whiteBackground.anim("hide_pauseMenu",typeAnimGui.fadeHide,0.8f)*
					levelNumText.anim("hide_pauseMenu",typeAnimGui.slideVerticalHide,0.4f)*
					levelNameText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.45f)*
					nbrMoveText.anim("hide_pauseMenu",typeAnimGui.slideVerticalHide,0.5f)*
					bestMoveText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.55f)*
					worldBestMoveText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.65f)*
					resumeButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.6f)*
					restartButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.7f)*
					helpButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.8f)*
					menuButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.9f)
					!= 0){
					Finish();
				}
				break;
			case pausePanelState.wait:
				// Escape closes the whole panel, or, while the prompt is up, only returns to the
				// pause widgets through hideHelp.
				if(Input.GetKey(KeyCode.Escape)){
					if(!helpMenu)
						statePanel = pausePanelState.closeMenu;
					else
						statePanel = pausePanelState.hideHelp;
				}
				// Only a single-finger touch is handled. A button gets pressDown while the touch
				// is over it, and the state changes only in the frame the touch ends over that
				// button.
				if(Input.touchCount==1){
					if(resumeButton.hitTest(Input.touches[0].position)){
						resumeButton.pressDown();
						if(Input.touches[0].phase == TouchPhase.Ended)
							statePanel = pausePanelState.closeMenu;
					}
					if(restartButton.hitTest(Input.touches[0].position)){
						restartButton.pressDown();
						if(Input.touches[0].phase == TouchPhase.Ended)
							statePanel = pausePanelState.restartButton;
					}
					if(menuButton.hitTest(Input.touches[0].position)){
						menuButton.pressDown();
						if(Input.touches[0].phase == TouchPhase.Ended)
							statePanel = pausePanelState.menuButton;
					}
					if(helpButton.hitTest(Input.touches[0].position)){
						helpButton.pressDown();
						// A level whose solution was already bought goes straight to showSolution,
						// with no prompt and no second charge.
						if(Input.touches[0].phase == TouchPhase.Ended)
							if(LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).getBuySolution())
								statePanel = pausePanelState.showSolution;
							else
								statePanel = pausePanelState.showHelp;
					}
					
					if(helpYesButton.hitTest(Input.touches[0].position)){
						helpYesButton.pressDown();
						if(Input.touches[0].phase == TouchPhase.Ended){
							statePanel = pausePanelState.activeHelp;
						}
					}
					if(helpNoButton.hitTest(Input.touches[0].position)){
						helpNoButton.pressDown();
						if(Input.touches[0].phase == TouchPhase.Ended){
							statePanel = pausePanelState.hideHelp;
						}
					}
				}
				break;
				
			// Restart, Menu, showHelp and showSolution hide the nine pause widgets but leave
			// whiteBackground as it is.
			case pausePanelState.restartButton:
				if(
					levelNumText.anim("hide_pauseMenu",typeAnimGui.slideVerticalHide,0.4f)*
					levelNameText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.45f)*
					nbrMoveText.anim("hide_pauseMenu",typeAnimGui.slideVerticalHide,0.5f)*
					bestMoveText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.55f)*
					worldBestMoveText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.65f)*
					resumeButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.6f)*
					restartButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.7f)*
					helpButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.8f)*
					menuButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.9f)
					!= 0){
					// Reloads the same level number through LevelsManager, skipping its cinematic.
					LevelsManager.DefaultLevelsManager().startLevelNoCinematic(game.getLevelNum());	
				}
				break;
			case pausePanelState.menuButton:
				if(
					levelNumText.anim("hide_pauseMenu",typeAnimGui.slideVerticalHide,0.4f)*
					levelNameText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.45f)*
					nbrMoveText.anim("hide_pauseMenu",typeAnimGui.slideVerticalHide,0.5f)*
					bestMoveText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.55f)*
					worldBestMoveText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.65f)*
					resumeButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.6f)*
					restartButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.7f)*
					helpButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.8f)*
					menuButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.9f)
					!= 0){
					// The MenuManager choice is made before Application.LoadLevel switches to the
					// Menus scene.
					MenuManager.DefaultMenuManager().setMenu(menuType.GiveRatingMenu);
					Application.LoadLevel("Menus");
				}
				break;	
			case pausePanelState.showHelp:
				if(
					levelNumText.anim("hide_pauseMenu",typeAnimGui.slideVerticalHide,0.4f)*
					levelNameText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.45f)*
					nbrMoveText.anim("hide_pauseMenu",typeAnimGui.slideVerticalHide,0.5f)*
					bestMoveText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.55f)*
					worldBestMoveText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.65f)*
					resumeButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.6f)*
					restartButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.7f)*
					helpButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.8f)*
					menuButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.9f)
					!= 0){
					
					// The prompt animates in only after all pause widgets report nonzero. When
					// Cubots are short, the Yes factor is the constant 1, so helpYesButton is
					// never animated and only the text, info and Back button appear. For example,
					// 3 Cubots against a cost of 5 takes that branch.
					if(
						helpText.anim("show_HelpMenu",typeAnimGui.slideVerticalShow,0.4f)*
						helpInfo.anim("show_HelpMenu",typeAnimGui.slideVerticalShow,0.5f)*
						(LevelsManager.DefaultLevelsManager().getCubot()<GlobalVariables.costForUnlockHelp?1:helpYesButton.anim("show_HelpMenu",typeAnimGui.slideHorizontalShow,0.6f))*
						helpNoButton.anim("show_HelpMenu",typeAnimGui.slideHorizontalShow,0.7f)
						!= 0){
						statePanel = pausePanelState.wait;
						// helpMenu is set together with wait, so Escape and the No button both
						// route through hideHelp.
						helpMenu = true;
					}
				}
				break;	
			case pausePanelState.hideHelp:
				// The && short-circuits, so the pause widgets are animated back in only in frames
				// where the prompt's hide product is already nonzero. Both products must be
				// nonzero in the same frame to return to wait.
				if(
					helpText.anim("hide_HelpMenu",typeAnimGui.slideVerticalHide,0.4f)*
					helpInfo.anim("hide_HelpMenu",typeAnimGui.slideVerticalHide,0.5f)*
					(LevelsManager.DefaultLevelsManager().getCubot()<GlobalVariables.costForUnlockHelp?1:helpYesButton.anim("hide_HelpMenu",typeAnimGui.slideHorizontalHide,0.6f))*
					helpNoButton.anim("hide_HelpMenu",typeAnimGui.slideHorizontalHide,0.7f)
					!= 0
					&&
					levelNumText.anim("show_pauseMenu",typeAnimGui.slideVerticalShow,0.4f)*
					levelNameText.anim("show_pauseMenu",typeAnimGui.slideInvertHorizontalShow,0.45f)*
					nbrMoveText.anim("show_pauseMenu",typeAnimGui.slideVerticalShow,0.5f)*
					bestMoveText.anim("show_pauseMenu",typeAnimGui.slideInvertHorizontalShow,0.55f)*
					worldBestMoveText.anim("show_pauseMenu",typeAnimGui.slideInvertHorizontalShow,0.65f)*
					resumeButton.anim("show_pauseMenu",typeAnimGui.slideHorizontalShow,0.6f)*
					restartButton.anim("show_pauseMenu",typeAnimGui.slideHorizontalShow,0.7f)*
					helpButton.anim("show_pauseMenu",typeAnimGui.slideHorizontalShow,0.8f)*
					menuButton.anim("show_pauseMenu",typeAnimGui.slideHorizontalShow,0.9f)
					!= 0){
						statePanel = pausePanelState.wait;
						helpMenu = false;
				}
				break;
			case pausePanelState.activeHelp:
				// Yes was accepted. Once the prompt has hidden, the solution is marked bought, the
				// cost is taken from the Cubots, the level is flagged to show its solution and it
				// is restarted without its cinematic.
				if(
					helpText.anim("hide_HelpMenu",typeAnimGui.slideVerticalHide,0.4f)*
					helpInfo.anim("hide_HelpMenu",typeAnimGui.slideVerticalHide,0.5f)*
					(LevelsManager.DefaultLevelsManager().getCubot()<GlobalVariables.costForUnlockHelp?1:helpYesButton.anim("hide_HelpMenu",typeAnimGui.slideHorizontalHide,0.6f))*
					helpNoButton.anim("hide_HelpMenu",typeAnimGui.slideHorizontalHide,0.7f)
					!= 0){
						Level level = LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum());
						level.setBuySolution(true);
						LevelsManager.DefaultLevelsManager().removeCubot(GlobalVariables.costForUnlockHelp);
						level.setWantSolution(true);
						LevelsManager.DefaultLevelsManager().startLevelNoCinematic(game.getLevelNum());
				}
				break;
			case pausePanelState.showSolution:
				// Already-bought path: no Cubots are removed; only the want-solution flag is set
				// before the restart.
				if(
					levelNumText.anim("hide_pauseMenu",typeAnimGui.slideVerticalHide,0.4f)*
					levelNameText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.45f)*
					nbrMoveText.anim("hide_pauseMenu",typeAnimGui.slideVerticalHide,0.5f)*
					bestMoveText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.55f)*
					worldBestMoveText.anim("hide_pauseMenu",typeAnimGui.slideInvertHorizontalHide,0.65f)*
					resumeButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.6f)*
					restartButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.7f)*
					helpButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.8f)*
					menuButton.anim("hide_pauseMenu",typeAnimGui.slideHorizontalHide,0.9f)
					!= 0){
					LevelsManager.DefaultLevelsManager().getLevel(game.getLevelNum()).setWantSolution(true);
					LevelsManager.DefaultLevelsManager().startLevelNoCinematic(game.getLevelNum());
				}
				break;
		}
	}
	
	
	/// <summary>
	/// Each widget's destroy() result is handed to Destroy, including the four prompt widgets. The
	/// game is resumed only after all fourteen have been released.
	/// </summary>
	public virtual void Finish(){
		Destroy(whiteBackground.destroy());
		Destroy(levelNumText.destroy());
		Destroy(levelNameText.destroy());
		Destroy(nbrMoveText.destroy());
		Destroy(bestMoveText.destroy());
		Destroy(worldBestMoveText.destroy());
		Destroy(resumeButton.destroy());
		Destroy(restartButton.destroy());
		Destroy(menuButton.destroy());
		Destroy(helpButton.destroy());
		
		Destroy(helpText.destroy());
		Destroy(helpInfo.destroy());
		Destroy(helpYesButton.destroy());
		Destroy(helpNoButton.destroy());
		
		game.onResumeGame();
	}
}
