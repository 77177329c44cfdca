/*
 * Shows a lose message near the top of the screen and keeps it blinking every frame, with touch no
 * longer locked to the panel.
 */
using UnityEngine;

public enum losePanelState{
	wait
}

[System.Serializable]
public class LosePanel : MonoBehaviour {
	Panels panels;
	Game game;
	
	private losePanelState 	statePanel;
	private Text infoText;


	// Use this for initialization
	public virtual void Start () {
		game = (Game)gameObject.GetComponent("Game");
		panels = (Panels)gameObject.GetComponent("Panels");
		panels.setLockTouchToPanel(false);
		
		statePanel = losePanelState.wait;
		
		infoText = (Text)gameObject.AddComponent("Text");
		// Font size is a sixteenth of the screen height; the text starts hidden, and Update then
		// runs the looping blink animation on it.
		infoText.init(new Vector3(0.5f,0.9f,10.1f), "Restart level, it's impossible to finish now !", Color.black, Screen.height/16).hide();
	}
	
	public virtual void Update () {
		switch (statePanel) {
			case losePanelState.wait :
				infoText.loop().anim("blink_tapNext", typeAnimGui.fadeBlink, 2);
				break;
		}

	}



}
