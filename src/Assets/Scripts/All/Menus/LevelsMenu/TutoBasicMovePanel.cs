/*
 * Runs a one-finger swipe tutorial. A finger sprite repeats a slide from (0.3, 0.4) toward (0.8,
 * 0.6) until a SwipeOneFinger touch notification arrives, then plays one last pass and calls
 * changePanel on the sibling Panels component. Start also turns off the panel touch lock through
 * setLockTouchToPanel(false).
 */
using UnityEngine;
using System.Collections;

public enum tutoBasicMovePanelState{
	wait,
	moveCubot,
	finish
}


[System.Serializable]
public class TutoBasicMovePanel : MonoBehaviour
{
	
	Panels panels;
	
	tutoBasicMovePanelState statePanel;
	GuiSprite fingerSprite;
	
    public virtual void Start () {
	
		panels = (Panels)gameObject.GetComponent("Panels");
		
		panels.setLockTouchToPanel(false);
	
		statePanel = tutoBasicMovePanelState.wait;
		
		fingerSprite = (GuiSprite)gameObject.AddComponent("GuiSprite");
		fingerSprite.init (
				new Vector3(0.3f,0.4f,0),
				"Textures/Tuto/oneFinger",
				new Rect(-Screen.height/6,-Screen.height/4,Screen.height/3,Screen.height/3)
				).hide ();
	}
	
	
	public virtual void Update () {
		switch(statePanel){
			case tutoBasicMovePanelState.wait:
				if(fingerSprite.anim("wait",typeAnimGui.wait,0.5f)!=0){
					statePanel = tutoBasicMovePanelState.moveCubot;
				}
				break;
			case tutoBasicMovePanelState.moveCubot:
				// After each pass the sprite is put back at its start position, so the slide loops
				// for as long as the state stays moveCubot.
				if(fingerSprite.translate(new Vector3(0.8f,0.6f,0))
				   .anim("anim_finger",typeAnimGui.moveFadeBoth,2)!=0){
					fingerSprite.anim("wait_finger",typeAnimGui.wait,0.8f);
					fingerSprite.setPosition(new Vector3(0.3f,0.4f,0));
				}
				break;
			
			case tutoBasicMovePanelState.finish:
				if(fingerSprite.translate(new Vector3(0.8f,0.6f,0))
				   .anim("anim_finger",typeAnimGui.moveFadeBoth,2)!=0){
					Finish();
				}
				break;
		}
	}
	
	
	/// <summary>
	/// The notification data is read as an ArrayList whose first item is a touchState. A swipe
	/// counts only in moveCubot, so one during the opening wait is ignored.
	/// </summary>
	public virtual void NotificationTouchState(Notification notification){
		if(notification.data!=null){
			ArrayList data = (ArrayList)notification.data;
			touchState ts = (touchState)data[0];
			if(ts == touchState.SwipeOneFinger && statePanel == tutoBasicMovePanelState.moveCubot)
				statePanel = tutoBasicMovePanelState.finish;
		}
		
	}
	
	
	/// <summary>
	/// The sprite is destroyed before Panels is told to move on.
	/// </summary>
	public virtual void Finish(){
		Destroy( fingerSprite. destroy() );
		
		panels.changePanel();
	}
}
