/*
 * Plays a fixed swap tutorial on a white background in three image steps, using a state machine in
 * Update that moves forward one step each time the current sprite animations return 1. Start must
 * run first: it fetches the Game component on the same GameObject, locks touch to the panel, and
 * adds the background, a finger sprite and three hidden step sprites. Update goes through
 * showEtape1, moveFinger, showEtape2, showEtape3 and finish in that order, and each step hands
 * over from the previous sprite to the next. Finish removes all added components and asks the
 * panels to change.
 */
using UnityEngine;

public enum tutoSwapPanelState{
	showEtape1,
	moveFinger,
	showEtape2,
	showEtape3,
	finish
}

#pragma warning disable 109

[System.Serializable]
public class TutoSwapPanel : MonoBehaviour
{
	
	private Game game;
	private tutoSwapPanelState statePanel;
	
	private Background whiteBackground;
	private GuiSprite fingerSprite;
	private GuiSprite etape1Sprite;
	private GuiSprite etape2Sprite;
	private GuiSprite etape3Sprite;


	public virtual void  Start ()
	{

		game = (Game) gameObject.GetComponent("Game");	
		game.getPanels().setLockTouchToPanel(true);
		statePanel = tutoSwapPanelState.showEtape1;
		
		whiteBackground = (Background) gameObject.AddComponent(typeof(Background));
		whiteBackground.init("Textures/Interface/white_background", 0).show();
		
		
		fingerSprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		// The finger starts at (0.7, 0.4) and moveFinger moves it toward (0.4, 0.3). Its rect uses
		// integer division, so at a height of 1000 it is (-33, -250, 333, 333).
		fingerSprite.init(new Vector3(0.7f,0.4f,0.5f), "Textures/Tuto/oneFinger", new Rect(-Screen.height/30, -Screen.height/4, Screen.height/3,Screen.height/3)).hide();
		
		etape1Sprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		etape1Sprite.init(new Vector3(0.5f,0.5f,0.5f), "Textures/Tuto/swap_1", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
		
		etape2Sprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		etape2Sprite.init(new Vector3(0.5f,0.5f,0.5f), "Textures/Tuto/swap_2", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
		
		etape3Sprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		etape3Sprite.init(new Vector3(0.5f,0.5f,0.5f), "Textures/Tuto/swap_3", new Rect(-Screen.height/3, -Screen.height/3, Screen.height/1.5f, Screen.height/1.5f)).hide();
	}
	
	public virtual void  Update ()
	{
		switch(statePanel)
		{
		
		case tutoSwapPanelState.showEtape1:
		
		// && short-circuits, so the 0.75 wait only starts being called once the fade-in of etape1
		// has returned 1.
		if( 
		etape1Sprite.anim("show_etape1", typeAnimGui.fadeShow, 0.5f) == 1 && 
		etape1Sprite.anim("wait_etape1" , typeAnimGui.wait, 0.75f) ==1) 
			statePanel = tutoSwapPanelState.moveFinger;
		break;
			
		case tutoSwapPanelState.moveFinger:
		if(fingerSprite.translate(new Vector3(0.4f, 0.3f, 0.5f)).anim("anim_finger" ,typeAnimGui.moveFadeBoth, 0.8f) == 1) 
			statePanel = tutoSwapPanelState.showEtape2;
		break;
		
			
		case tutoSwapPanelState.showEtape2:
		// Both factors of each product are evaluated every frame, so etape1 fades out while etape2
		// fades in over the same 0.15 duration. The state advances only once both the fade product
		// and the wait product equal 1.
		if(
		etape1Sprite.anim("show_etape2", typeAnimGui.fadeHide, 0.15f)*
		etape2Sprite.anim("show_etape2", typeAnimGui.fadeShow, 0.15f) == 1 && 
		etape1Sprite.anim("wait_etape2" , typeAnimGui.wait,  0.25f)*
		etape2Sprite.anim("wait_etape2" , typeAnimGui.wait,  0.25f) ==1) 
			statePanel = tutoSwapPanelState.showEtape3;
		break;
		case tutoSwapPanelState.showEtape3:
		// This repeats the previous handover one step further, with etape2 fading out and etape3
		// fading in, followed by a longer 0.75 wait.
		if(
		etape2Sprite.anim("show_etape3", typeAnimGui.fadeHide, 0.15f)*
		etape3Sprite.anim("show_etape3", typeAnimGui.fadeShow, 0.15f) == 1 && 
		etape2Sprite.anim("wait_etape3" , typeAnimGui.wait,  0.75f)*
		etape3Sprite.anim("wait_etape3" , typeAnimGui.wait,  0.75f) ==1) 
			statePanel = tutoSwapPanelState.finish;
		break;
		
		case tutoSwapPanelState.finish :
		// Only etape3 is still visible here, so fading it out alone is enough before Finish tears
		// the panel down.
		if(etape3Sprite.anim("hide_etape3", typeAnimGui.fadeHide, 0.5f) ==1) Finish();
		break;
		
		}
		

	}

	
	public virtual void  Finish ()
	{				
		// Each of the five components added in Start is passed through its own destroy() and then
		// Destroy, before changePanel is called.
		Destroy(whiteBackground.destroy());
		Destroy(fingerSprite.destroy());
		Destroy(etape1Sprite.destroy());
		Destroy(etape2Sprite.destroy());
		Destroy(etape3Sprite.destroy());

		game.getPanels().changePanel();
	}
	


	
}
