/*
 * Shows the closing screen of the demo: a white background and title animate in, a prompt blinks,
 * and a one-finger tap quits. A tap notification only sets the state; Update then runs Finish,
 * which clears every saved preference before quitting.
 */
using UnityEngine;
using System.Collections;

public enum endDemoPanelState{
	fade,
	wait,
	finish
}

[System.Serializable]
public class EndDemoPanel : MonoBehaviour {
	private endDemoPanelState 	statePanel;

	private Panels panels;

	private Background whiteBackground;
	private Text titleText;
	private Text subtitleText;

	// Use this for initialization
	public virtual void Start () {
		panels = (Panels)gameObject.GetComponent("Panels");
		panels.setLockTouchToPanel(true);
		
		statePanel = endDemoPanelState.fade;
		
		whiteBackground = (Background)gameObject.AddComponent("Background");
		// Each element is created hidden; the fade state in Update reveals them.
		whiteBackground.init("Textures/Interface/white_background", 10).hide();
		titleText = (Text)gameObject.AddComponent("Text");
		titleText.init(new Vector3(0.5f,0.6f,10.1f), "Thank's for playing the Cubot demo",  Color.black, Screen.height/10).hide();
		subtitleText = (Text)gameObject.AddComponent("Text");
		subtitleText.init(new Vector3(0.5f,0.4f,10.1f), "Tap for exit the game",  Color.black, Screen.height/20).hide();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		switch (statePanel) {
			case endDemoPanelState.fade :
				// Both animations are called every frame and run together; the product is nonzero
				// only once both return nonzero, which the code treats as done.
				if (titleText.anim("show_end", typeAnimGui.slideVerticalShow, 1f) * 
					whiteBackground.anim("show_end", typeAnimGui.fadeShow, 1f) != 0) 
					statePanel = endDemoPanelState.wait;
				break;
			case endDemoPanelState.wait :
				subtitleText.loop().anim("blink_tapEnd", typeAnimGui.fadeBlink, 2);
				break;
			case endDemoPanelState.finish : // call after the tap notification, perform finish() trough Update()
				Finish();
				break;
		}
	}
	
	// ============================================================================
	//  Receive touch notification
	// ----------------------------------------------------------------------------
	public virtual void NotificationTouchState(Notification notification) {
		// Notifications without data are ignored; otherwise data[0] must be a touchState, and only
		// a one-finger tap moves to finish.
		if (notification.data != null) {
			ArrayList data = (ArrayList)notification.data;
			touchState touch = (touchState)data[0];
			if (touch == touchState.TapOneFinger) {
				statePanel = endDemoPanelState.finish;
			}
		}
	}



	public virtual void Finish() {
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Application.Quit();
	}


}
