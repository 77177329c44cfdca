using System;
using UnityEngine;

public enum tutoButtonColorPanelState{
	showEtape1,
	moveFinger1,
	showEtape2,
	showEtape3,
	moveFinger2,
	showEtape4,
	finish
}

// <summary>
// Tuto button color panel.
// </summary>
[System.Serializable]
public class TutoButtonColorPanel : MonoBehaviour
{
	//The game controller.
	private Game game;

	//The state of the panel.
	private tutoButtonColorPanelState statePanel;

	//All backgrounds/gui/hints in the panel.
	private Background whiteBackground;
	private GuiSprite fingerSprite;

	//The 1st tuto layer.
	private GuiSprite etape1Sprite;

	//The 2nd tuto layer.
	private GuiSprite etape2Sprite;

	//The 3rd tuto layer.
	private GuiSprite etape3Sprite;

	//The 4th tuto layer.
	private GuiSprite etape4Sprite;

	/* MonoBehaviour methods */
	/* ---------------------------------------------------------------------------- */

	//Start is called on the frame when a script is enabled.
	public virtual void Start ()
	{
		//Get the game gameObjet and lock touch on panel.
		game = (Game)this.gameObject.GetComponent ("Game");
		game.getPanels ().setLockTouchToPanel (true);

		//Variables member and prepare the tuto of the level.
		this.statePanel = tutoButtonColorPanelState.showEtape1;
		this.whiteBackground = (Background)this.gameObject.AddComponent ("Background");
		this.whiteBackground.init ("Textures/Interface/white_background", 0).show ();

		//Create sprites for tuto.
		this.fingerSprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.fingerSprite.init (new Vector3 (0.65f, 0.55f, 0.5f), "Textures/Tuto/oneFinger", new Rect (-Screen.height / 30, -Screen.height / 4, Screen.height / 3, Screen.height / 3)).hide ();
		this.etape1Sprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.etape1Sprite.init (new Vector3 (0.5f, 0.5f, 0.5f), "Textures/Tuto/door_color_1", new Rect (-(Screen.height / 3), -(Screen.height / 3), Screen.height / 1.5f, Screen.height / 1.5f)).hide ();
		this.etape2Sprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.etape2Sprite.init (new Vector3 (0.5f, 0.5f, 0.5f), "Textures/Tuto/door_color_2", new Rect (-(Screen.height / 3), -(Screen.height / 3), Screen.height / 1.5f, Screen.height / 1.5f)).hide ();
		this.etape3Sprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.etape3Sprite.init (new Vector3 (0.5f, 0.5f, 0.5f), "Textures/Tuto/door_color_3", new Rect (-(Screen.height / 3), -(Screen.height / 3), Screen.height / 1.5f, Screen.height / 1.5f)).hide ();
		this.etape4Sprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.etape4Sprite.init (new Vector3 (0.5f, 0.5f, 0.5f), "Textures/Tuto/door_color_4", new Rect (-(Screen.height / 3), -(Screen.height / 3), Screen.height / 1.5f, Screen.height / 1.5f)).hide ();
	}

	//Update is called once per frame.
	//Update the GUI elemnets of the panel.
	public virtual void Update ()
	{
		//The algorythm is :
		//Show 1st tuto layer
		//Show finger click in the zone of door color button
		//Hide 1st tuto layer, show 2nd tuto layer
		//Hide 2nd tuto layer, show 3rd tuto layer
		//Show finger click in the zone of door color button
		//Hide 3rd tuto layer, show 4th tuto layer
		//Hide 4th tuto layer and delete panel
		switch (this.statePanel) {
		case tutoButtonColorPanelState.showEtape1:
			//Show 1st tuto layer
			if (this.etape1Sprite.anim ("show_etape1", typeAnimGui.fadeShow, 0.5f) != 0 && this.etape1Sprite.anim ("wait_etape1", typeAnimGui.wait, 0.5f) != 0) {
				this.statePanel = tutoButtonColorPanelState.moveFinger1;
			}
			break;
		case tutoButtonColorPanelState.moveFinger1:
			//Show finger click in the zone of door color button
			if (this.fingerSprite.translate (new Vector3 (0.35f, 0.35f, 0.5f)).anim ("anim_finger1", typeAnimGui.moveFadeBoth, 0.8f) != 0) {
				this.fingerSprite.setPosition (new Vector3 (0.65f, 0.55f, 0.5f));
				this.statePanel = tutoButtonColorPanelState.showEtape2;
			}
			break;
		case tutoButtonColorPanelState.showEtape2:
			//Hide 1st tuto layer, show 2nd tuto layer
			if (this.etape1Sprite.anim ("show_etape2", typeAnimGui.fadeHide, 0.15f)
			    * this.etape2Sprite.anim ("show_etape2", typeAnimGui.fadeShow, 0.15f) != 0 && this.etape1Sprite.anim ("wait_etape2", typeAnimGui.wait, 1.5f)
			    * this.etape2Sprite.anim ("wait_etape2", typeAnimGui.wait, 1.5f) != 0) {
				this.statePanel = tutoButtonColorPanelState.showEtape3;
			}
			break;
		case tutoButtonColorPanelState.showEtape3:
			//Hide 2nd tuto layer, show 3rd tuto layer
			if (this.etape2Sprite.anim ("show_etape3", typeAnimGui.fadeHide, 0.15f)
			    * this.etape3Sprite.anim ("show_etape3", typeAnimGui.fadeShow, 0.15f) != 0 && this.etape2Sprite.anim ("wait_etape3", typeAnimGui.wait, 1.5f)
			    * this.etape3Sprite.anim ("wait_etape3", typeAnimGui.wait, 1.5f) != 0) {
				this.statePanel = tutoButtonColorPanelState.moveFinger2;
			}
			break;
		case tutoButtonColorPanelState.moveFinger2:
			//Show finger click in the zone of door color button
			if (this.fingerSprite.translate (new Vector3 (0.35f, 0.35f, 0.5f)).anim ("anim_finger2", typeAnimGui.moveFadeBoth, 0.8f) != 0) {
				this.statePanel = tutoButtonColorPanelState.showEtape4;
			}
			break;
		case tutoButtonColorPanelState.showEtape4:
			//Hide 3rd tuto layer, show 4th tuto layer
			if (this.etape3Sprite.anim ("show_etape4", typeAnimGui.fadeHide, 0.15f)
			    * this.etape4Sprite.anim ("show_etape4", typeAnimGui.fadeShow, 0.15f) != 0 && this.etape3Sprite.anim ("wait_etape4", typeAnimGui.wait, 1.5f)
			    * this.etape4Sprite.anim ("wait_etape4", typeAnimGui.wait, 1.5f) != 0) {
				this.statePanel = tutoButtonColorPanelState.finish;
			}
			break;
		case tutoButtonColorPanelState.finish:
			//Hide 4th tuto layer and delete panel
			if (this.etape4Sprite.anim ("hide_etape4", typeAnimGui.fadeHide, 0.5f) != 0) {
				this.Finish ();
			}
			break;
		}
	}

	/* ---------------------------------------------------------------------------- */

	//Delete the tuto color button panel.
	public virtual void Finish ()
	{
		//Destroy all guis on scene and the component.
		UnityEngine.Object.Destroy (this.whiteBackground.destroy ());
		UnityEngine.Object.Destroy (this.fingerSprite.destroy ());
		UnityEngine.Object.Destroy (this.etape1Sprite.destroy ());
		UnityEngine.Object.Destroy (this.etape2Sprite.destroy ());
		UnityEngine.Object.Destroy (this.etape3Sprite.destroy ());
		UnityEngine.Object.Destroy (this.etape4Sprite.destroy ());
		this.game.getPanels ().changePanel ();
	}
}
