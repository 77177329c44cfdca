using System;
using UnityEngine;

public enum tutoGreenPanelState{
	showEtape1,
	moveFinger,
	showEtape2,
	finish
}

// <summary>
// Tuto green cube panel.
// </summary>
[System.Serializable]
public class TutoGreenCubePanel : MonoBehaviour
{
	//The game controller.
	private Game game;

	//The state of the panel.
	private tutoGreenPanelState statePanel;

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
		//Get the game controller and lock touch on panel.
		game = (Game)this.gameObject.GetComponent ("Game");
		game.getPanels ().setLockTouchToPanel (true);

		//Variables member and prepare the tuto of the level.
		this.statePanel = tutoGreenPanelState.showEtape1;
		this.whiteBackground = (Background)this.gameObject.AddComponent ("Background");
		this.whiteBackground.init ("Textures/Interface/white_background", 0).show ();

		//Create sprite for tuto.
		this.fingerSprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.fingerSprite.init (new Vector3 (0.3f, 0.5f, 0.5f), "Textures/Tuto/oneFinger", new Rect (-Screen.height / 30, -Screen.height / 4, Screen.height / 3, Screen.height / 3)).hide ();
		this.etape1Sprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.etape1Sprite.init (new Vector3 (0.5f, 0.5f, 0.5f), "Textures/Tuto/green_cube_1", new Rect (-(Screen.height / 3), -(Screen.height / 3), Screen.height / 1.5f, Screen.height / 1.5f)).hide ();
		this.etape2Sprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.etape2Sprite.init (new Vector3 (0.5f, 0.5f, 0.5f), "Textures/Tuto/green_cube_2", new Rect (-(Screen.height / 3), -(Screen.height / 3), Screen.height / 1.5f, Screen.height / 1.5f)).hide ();
	}

	//Update is called once per frame.
	//Update the GUI elemnets of the panel.
	public virtual void Update ()
	{
		//The algorythm is :
		//Show 1st tuto layer
		//Show finger bumb the cube
		//Hide 1st tuto layer, show 2nd tuto layer
		//Hide 2nd tuto layer and delete panel
		switch (this.statePanel) {
		case tutoGreenPanelState.showEtape1:
			//Show 1st tuto layer
			if (this.etape1Sprite.anim ("show_etape1", typeAnimGui.fadeShow, 0.5f) != 0 && this.etape1Sprite.anim ("wait_etape1", typeAnimGui.wait, 0.5f) != 0) {
				this.statePanel = tutoGreenPanelState.moveFinger;
			}
			break;
		case tutoGreenPanelState.moveFinger:
			//Show finger bumb the cube
			if (this.fingerSprite.translate (new Vector3 (0.6f, 0.5f, 0.5f)).anim ("anim_finger", typeAnimGui.moveFadeBoth, 0.8f) != 0) {
				this.statePanel = tutoGreenPanelState.showEtape2;
			}
			break;
		case tutoGreenPanelState.showEtape2:
			//Hide 1st tuto layer, show 2nd tuto layer
			if (this.etape1Sprite.anim ("show_etape2", typeAnimGui.fadeHide, 0.15f)
			    * this.etape2Sprite.anim ("show_etape2", typeAnimGui.fadeShow, 0.15f) != 0 && this.etape1Sprite.anim ("wait_etape2", typeAnimGui.wait, 1.5f)
			    * this.etape2Sprite.anim ("wait_etape2", typeAnimGui.wait, 1.5f) != 0) {
				this.statePanel = tutoGreenPanelState.finish;
			}
			break;
		case tutoGreenPanelState.finish:
			//Hide 2nd tuto layer and delete panel
			if (this.etape2Sprite.anim ("hide_etape2", typeAnimGui.fadeHide, 0.5f) != 0) {
				this.Finish ();
			}
			break;
		}
	}

	/* ---------------------------------------------------------------------------- */

	//Delete the tuto green cube panel.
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
