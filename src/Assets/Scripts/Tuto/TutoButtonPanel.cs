using System;
using UnityEngine;

public enum tutoButtonPanelState{
	showEtape1,
	moveFinger,
	showEtape2,
	finish
}

// <summary>
// Tuto button panel.
// </summary>
[System.Serializable]
public class TutoButtonPanel : MonoBehaviour
{
	//The game controller.
	private Game game;

	//The state of the panel.
	private tutoButtonPanelState statePanel;

	//All backgrounds/gui/hints in the panel.
	private Background whiteBackground;
	private GuiSprite fingerSprite;

	//The 1st tuto layer.
	private GuiSprite etape1Sprite;

	//The 2nd tuto layer.
	private GuiSprite etape2Sprite;

	/* MonoBehaviour methods */
	/* ---------------------------------------------------------------------------- */

	//Start is called on the frame when a script is enabled.
	public virtual void Start ()
	{
		//Get the game gameObjet and lock touch on panel.
		game = (Game)this.gameObject.GetComponent ("Game");
		game.getPanels ().setLockTouchToPanel (true);

		//Variables member and prepare the tuto of the level.
		this.statePanel = tutoButtonPanelState.showEtape1;
		this.whiteBackground = (Background)this.gameObject.AddComponent ("Background");
		this.whiteBackground.init ("Textures/Interface/white_background", 0).show ();

		//Create sprites for tuto.
		this.fingerSprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.fingerSprite.init (new Vector3 (0.65f, 0.55f, 0.5f), "Textures/Tuto/oneFinger", new Rect (-Screen.height / 30, -Screen.height / 4, Screen.height / 3, Screen.height / 3)).hide ();
		this.etape1Sprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.etape1Sprite.init (new Vector3 (0.5f, 0.5f, 0.5f), "Textures/Tuto/door_1", new Rect (-(Screen.height / 3), -(Screen.height / 3), Screen.height / 1.5f, Screen.height / 1.5f)).hide ();
		this.etape2Sprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.etape2Sprite.init (new Vector3 (0.5f, 0.5f, 0.5f), "Textures/Tuto/door_2", new Rect (-(Screen.height / 3), -(Screen.height / 3), Screen.height / 1.5f, Screen.height / 1.5f)).hide ();
	}

	//Update is called once per frame.
	//Update the GUI elemnets of the panel.
	public virtual void Update ()
	{
		//The algorythm is :
		//Show 1st tuto layer
		//Show finger click in the zone of back button
		//Hide 1st tuto layer, show 2nd tuto layer
		//Hide 2nd tuto layer and delete panel
		switch (this.statePanel) {
		case tutoButtonPanelState.showEtape1:
			//Show 1st tuto layer
			if (this.etape1Sprite.anim ("show_etape1", typeAnimGui.fadeShow, 0.5f) != 0 && this.etape1Sprite.anim ("wait_etape1", typeAnimGui.wait, 0.5f) != 0) {
				this.statePanel = tutoButtonPanelState.moveFinger;
			}
			break;
		case tutoButtonPanelState.moveFinger:
			//Show finger click in the zone of back button
			if (this.fingerSprite.translate (new Vector3 (0.35f, 0.35f, 0.5f)).anim ("anim_finger", typeAnimGui.moveFadeBoth, 0.8f) != 0) {
				this.statePanel = tutoButtonPanelState.showEtape2;
			}
			break;
		case tutoButtonPanelState.showEtape2:
			//Hide 1st tuto layer, show 2nd tuto layer
			if (this.etape1Sprite.anim ("show_etape2", typeAnimGui.fadeHide, 0.15f)
			    * this.etape2Sprite.anim ("show_etape2", typeAnimGui.fadeShow, 0.15f) != 0 && this.etape1Sprite.anim ("wait_etape2", typeAnimGui.wait, 1.5f)
			    * this.etape2Sprite.anim ("wait_etape2", typeAnimGui.wait, 1.5f) != 0) {
				this.statePanel = tutoButtonPanelState.finish;
			}
			break;
		case tutoButtonPanelState.finish:
			//Hide 2nd tuto layer and delete panel
			if (this.etape2Sprite.anim ("hide_etape2", typeAnimGui.fadeHide, 0.5f) != 0) {
				this.Finish ();
			}
			break;
		}
	}

	/* ---------------------------------------------------------------------------- */

	//Delete the tuto button panel.
	public virtual void Finish ()
	{
		//Destroy all guis on scene and the component.
		UnityEngine.Object.Destroy (this.whiteBackground.destroy ());
		UnityEngine.Object.Destroy (this.fingerSprite.destroy ());
		UnityEngine.Object.Destroy (this.etape1Sprite.destroy ());
		UnityEngine.Object.Destroy (this.etape2Sprite.destroy ());
		this.game.getPanels ().changePanel ();
	}
}
