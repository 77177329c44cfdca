/*
 * Plays a fixed red cube tutorial on a white background, using a state machine in Update that
 * moves forward one step each time the current sprite animations return 1. Start must run first:
 * it fetches the Game component on the same GameObject, locks touch to the panel, and adds the
 * background and three hidden sprites. Update then goes through showEtape1, moveFinger, showEtape2
 * and finish in that order, and Finish removes the added components and asks the panels to change.
 */
using UnityEngine;

public enum tutoRedCubePanelState{
	showEtape1,
	moveFinger,
	showEtape2,
	finish
}

#pragma warning disable 109

[System.Serializable]
public class TutoRedCubePanel : MonoBehaviour
{
	
	private Game game;
	private tutoRedCubePanelState statePanel;
	
	private Background whiteBackground;
	private GuiSprite fingerSprite;
	private GuiSprite etape1Sprite;
	private GuiSprite etape2Sprite;


	public virtual void  Start ()
	{

		// Game is looked up by name on this same GameObject, so that component must be attached
		// next to this panel.
		game = (Game) gameObject.GetComponent("Game");	
		game.getPanels().setLockTouchToPanel(true);
		statePanel = tutoRedCubePanelState.showEtape1;
		
		whiteBackground = (Background) gameObject.AddComponent(typeof(Background));
		whiteBackground.init("Textures/Interface/white_background", 0).show();
		
		
		fingerSprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		// Screen.height is an int, so /30, /4 and /3 are whole-number divisions: at a height of
		// 1000 the finger rect is (-33, -250, 333, 333), while /1.5f in the step sprites gives
		// 666.67.
		fingerSprite.init(new Vector3(0.3f,0.5f,0.5f), "Textures/Tuto/oneFinger", new Rect(-Screen.height/30, -Screen.height/4, Screen.height/3,Screen.height/3)).hide();
		
		etape1Sprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		etape1Sprite.init(new Vector3(0.5f,0.5f,0.5f), "Textures/Tuto/red_cube_1", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
		
		etape2Sprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		etape2Sprite.init(new Vector3(0.5f,0.5f,0.5f), "Textures/Tuto/red_cube_2", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();

	}
	
	public virtual void  Update ()
	{
		switch(statePanel)
		{
		
		case tutoRedCubePanelState.showEtape1:
		
		// && short-circuits, so the wait animation is only called in frames where the fade-in has
		// already returned 1.
		if( 
		etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f) == 1 && 
		etape1Sprite.anim("wait_etape1" , typeAnimGui.wait, 0.5f) ==1) 
			statePanel = tutoRedCubePanelState.moveFinger;
		break;
			
		case tutoRedCubePanelState.moveFinger:
		// translate is called again every frame while the finger animation runs, and the state
		// changes only once the anim call returns 1.
		if(fingerSprite.translate(new Vector3(0.6f, 0.5f, 0.5f)).anim("anim_finger" ,typeAnimGui.moveFadeBoth, 0.8f) == 1) 
			statePanel = tutoRedCubePanelState.showEtape2;
		break;
		
			
		case tutoRedCubePanelState.showEtape2:
		// Multiplication does not short-circuit, so each frame calls both sprites' animations,
		// fading etape1 out while etape2 fades in.
		if(
		etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.15f)*
		etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.15f) == 1 && 
		etape1Sprite.anim("wait_etape2" , typeAnimGui.wait,  1.5f)*
		etape2Sprite.anim("wait_etape2" , typeAnimGui.wait,  1.5f) ==1) 
			statePanel = tutoRedCubePanelState.finish;
		break;
		
		case tutoRedCubePanelState.finish :
		if(etape2Sprite.anim("hide_etape2", typeAnimGui.fadeHide, 0.5f) ==1) Finish();
		break;
		
		}
		

	}

	
	public virtual void  Finish ()
	{				
		// Each component added in Start is passed through its own destroy() and then Destroy,
		// before changePanel is called.
		Destroy(whiteBackground.destroy());
		Destroy(fingerSprite.destroy());
		Destroy(etape1Sprite.destroy());
		Destroy(etape2Sprite.destroy());
		

		game.getPanels().changePanel();
	}
	


	
}
