/*
 * Runs a looping tutorial animation in which a finger taps a fixed screen point while three touch
 * circles expand and shrink, and it keeps going until the player double-taps. Start caches the
 * Game component, builds the four sprites and sets the state to wait. Update then moves statePanel
 * forward one step each time the current animation reports 1. NotificationTouchState is the only
 * code that sets finish, so it alone ends the loop. Update then calls Finish, which destroys the
 * sprites and calls changePanel.
 */
using UnityEngine;
using System.Collections;

public enum tutoPauseMenuPanelState{
	wait,
	showFinger,
	showCircle,
	hideCircle,
	waitCircle,
	hideFinger,
	finish
}

#pragma warning disable 109

[System.Serializable]
public class TutoPauseMenuPanel : MonoBehaviour
{
	
	private Game game;
	private tutoPauseMenuPanelState statePanel;

	private GuiSprite fingerSprite;
	private GuiSprite touchCircle1Sprite;
	private GuiSprite touchCircle2Sprite;
	private GuiSprite touchCircle3Sprite;
	/// <summary>
	/// Counts the press animations completed in the current cycle; waitCircle resets it to 0 after
	/// the second press.
	/// </summary>
	private int countTouch;
	
	/// <summary>
	/// Time of the last single tap, or 0 after a double tap. It is compared with Time.time to
	/// detect a second tap within 0.5 seconds.
	/// </summary>
	protected float firstTapTime;
	
	public virtual void  Start ()
	{
		
		game = (Game) gameObject.GetComponent("Game");
		game.getPanels().setLockTouchToPanel(false);
		statePanel = tutoPauseMenuPanelState.wait;
		firstTapTime = 0;
		countTouch = 0;
		
		fingerSprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		fingerSprite.init(new Vector3(0.75f, 0.8f, 0), "Textures/Tuto/oneFinger", new Rect(-Screen.height / 30, -Screen.height / 4, Screen.height / 3, Screen.height / 3)).hide();
		touchCircle1Sprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		// The circles start shown but with a zero-size rect, and they only grow when showCircle
		// scales them out.
		touchCircle1Sprite.init(new Vector3(0.75f, 0.8f, 0), "Textures/Tuto/touchCircle_1", new Rect(0, 0, 0, 0)).show();
		touchCircle2Sprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		touchCircle2Sprite.init(new Vector3(0.75f, 0.8f, 0), "Textures/Tuto/touchCircle_2", new Rect(0, 0, 0, 0)).show();
		touchCircle3Sprite = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		touchCircle3Sprite.init(new Vector3(0.75f, 0.8f, 0), "Textures/Tuto/touchCircle_3", new Rect(0, 0, 0, 0)).show();
		
		

	}
	
	public virtual void  Update ()
	{
		
		switch(statePanel)
		{
		
		case tutoPauseMenuPanelState.wait : 
			if(fingerSprite.anim("wait", typeAnimGui.wait, 0.5f) ==1) 
				statePanel = tutoPauseMenuPanelState.showFinger;
			break;
		case tutoPauseMenuPanelState.showFinger : 
			if(fingerSprite.anim("show_finger", typeAnimGui.fadeShow, 0.5f) ==1)
				statePanel = tutoPauseMenuPanelState.showCircle;
			break;
			
			
		case tutoPauseMenuPanelState.showCircle :
		
			// The state advances only when the product of all four anim results equals 1, so no
			// single sprite can leave showCircle on its own. The target rect is centred on the
			// sprite position: with Screen.height 900, integer division gives (-150, -150, 300,
			// 300).
			if(
			(
			fingerSprite.translate(new Vector3(0.74f, 0.79f, 0)).anim("touch_finger", typeAnimGui.transform, 0.05f)*
			touchCircle1Sprite.scale(new Rect(-Screen.height/6, -Screen.height/6, Screen.height/3, Screen.height/3), 1).anim("touch_finger", typeAnimGui.transform, 0.1f)*
			touchCircle2Sprite.scale(new Rect(-Screen.height/6, -Screen.height/6, Screen.height/3, Screen.height/3), 1).anim("touch_finger", typeAnimGui.transform, 0.15f)*
			touchCircle3Sprite.scale(new Rect(-Screen.height/6, -Screen.height/6, Screen.height/3, Screen.height/3), 1).anim("touch_finger", typeAnimGui.transform, 0.2f)
			) 
			== 1) 
			{	
				countTouch ++;
				statePanel = tutoPauseMenuPanelState.hideCircle;
			}
			break;
	
		case tutoPauseMenuPanelState.hideCircle :
					
			// Scaling back to an empty rect and returning the finger to its start position undoes
			// the press. Again, all four results must multiply to 1.
			if(
			(
			fingerSprite.translate(new Vector3(0.75f, 0.8f, 0)).anim("unTouch_finger", typeAnimGui.transform, 0.05f)*
			touchCircle1Sprite.scale(new Rect(0,0,0,0), 1).anim("unTouch_finger", typeAnimGui.transform, 0.1f)*
			touchCircle2Sprite.scale(new Rect(0,0,0,0), 1).anim("unTouch_finger", typeAnimGui.transform, 0.15f)*
			touchCircle3Sprite.scale(new Rect(0,0,0,0), 1).anim("unTouch_finger", typeAnimGui.transform, 0.2f)
			) 
			== 1) 
				statePanel = tutoPauseMenuPanelState.waitCircle;
			break;
	
			
		case tutoPauseMenuPanelState.waitCircle : 
			// After the short pause, the first press (countTouch 1) loops back to showCircle. The
			// second press (countTouch 2) moves on and resets the count, so the next cycle presses
			// twice again.
			if(fingerSprite.anim("wait" , typeAnimGui.wait, 0.025f) == 1) 
			{
				if(countTouch >= 2)
				{
					statePanel = tutoPauseMenuPanelState.hideFinger;
					countTouch = 0;
				}
				else 
					statePanel = tutoPauseMenuPanelState.showCircle;

			}
			break;
		case tutoPauseMenuPanelState.hideFinger :	
			// Because && short-circuits, the 1.5 wait is only called once the fade-out has
			// returned 1. Going back to showFinger instead of finish makes the demonstration
			// repeat until a double tap arrives.
			if(fingerSprite.anim("hide_finger", typeAnimGui.fadeHide, 0.5f) ==1 &&
			fingerSprite.anim("wait" , typeAnimGui.wait,  1.5f) ==1) 
				statePanel = tutoPauseMenuPanelState.showFinger;	
			break;
		case tutoPauseMenuPanelState.finish : 
			Finish();
		break;
		}
		

	}

	
	public virtual void  Finish ()
	{				
		Destroy(fingerSprite.destroy());
		Destroy(touchCircle1Sprite.destroy());
		Destroy(touchCircle2Sprite.destroy());
		Destroy(touchCircle3Sprite.destroy());
		game.getPanels().changePanel();
	}

	public virtual void NotificationTouchState (Notification notification)
	{
		// The data is read as an ArrayList whose first element is a touchState. A notification
		// with null data is ignored.
		if(notification.data != null)
		{
			ArrayList tabs = (ArrayList)notification.data;
			touchState _touchState = (touchState)tabs[0];
			

			if(_touchState == touchState.TapOneFinger)
			{
				// Example: a tap at 10.0 stores 10.0. A tap at 10.3 gives 0.3, which ends the
				// tutorial and clears the stored time. A tap at 10.8 instead gives 0.8 and becomes
				// the new first tap.
				if(Time.time - firstTapTime <= 0.5f)
				{
					firstTapTime = 0;
					statePanel = tutoPauseMenuPanelState.finish;
				}
				else firstTapTime = Time.time;
				
			}
			
			
		}
	}
	


	
}
