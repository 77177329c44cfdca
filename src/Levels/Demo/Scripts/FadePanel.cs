/*
 * Covers the screen with a white background while touch is locked to the panel, fades it out over
 * several frames, then removes it and asks Panels to change panel.
 */
using UnityEngine;

public enum fadePanelState{
	fade,
	finish
}

[System.Serializable]
public class FadePanel : MonoBehaviour {
	private fadePanelState 	statePanel;

	private Background whiteBackground;

	private Panels panels;
	
	public virtual void Start () {
		panels = (Panels)gameObject.GetComponent("Panels");
		panels.setLockTouchToPanel(true);
		
		statePanel = fadePanelState.fade;
		
		whiteBackground = (Background)gameObject.AddComponent("Background");
		whiteBackground.init("Textures/Interface/white_background", 0).show();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		switch (statePanel) {
			case fadePanelState.fade :
				// A nonzero result from anim is taken as the fade having ended; until then the
				// state stays on fade and the animation is advanced again next frame.
				if (whiteBackground.anim("hide_background", typeAnimGui.fadeHide, 1) != 0)  
					statePanel = fadePanelState.finish;
				break;
			case fadePanelState.finish :
				Finish();
				break;
		}
	}

	public virtual void Finish() {
		Object.Destroy(whiteBackground.destroy());
		panels.changePanel();
	}

}
