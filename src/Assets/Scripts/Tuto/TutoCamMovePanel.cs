using System;
using System.Collections;
using UnityEngine;

public enum tutoCamMovePanelState{
	wait,
	zoomCam,
	switchTuto,
	rotCam,
	switchTuto2,
	rotCam2,
	finish
}

// <summary>
// Tuto cam move panel.
// </summary>
[System.Serializable]
public class TutoCamMovePanel : MonoBehaviour
{
	//The panels controller.
	private Panels panels;

	//The state of the panel.
	private tutoCamMovePanelState statePanel;

	//All gui/hints in the panel.
	private GuiSprite oneFinger1Sprite;
	private GuiSprite oneFinger2Sprite;
	private GuiSprite twoFingersSprite;

	//To do an action only one time.
	private bool noMove = true;

	/* MonoBehaviour methods */
	/* ---------------------------------------------------------------------------- */

	//Start is called on the frame when a script is enabled.
	public virtual void Start ()
	{
		//Get the panels controller and unlock touch on panel.
		panels = (Panels)this.gameObject.GetComponent ("Panels");
		panels.setLockTouchToPanel (false);

		//Prepare the tuto of the level.
		this.statePanel = tutoCamMovePanelState.wait;

		//Create sprite for tuto.
		this.oneFinger1Sprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.oneFinger1Sprite.init (new Vector3 (0.65f, 0.75f, 0), "Textures/Tuto/oneFinger", new Rect (-Screen.height / 6, -Screen.height / 4, Screen.height / 3, Screen.height / 3)).hide ();
		this.oneFinger2Sprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.oneFinger2Sprite.init (new Vector3 (0.35f, 0.25f, 0), "Textures/Tuto/oneFinger", new Rect (-Screen.height / 6, -Screen.height / 4, Screen.height / 3, Screen.height / 3)).hide ();
		this.twoFingersSprite = (GuiSprite)this.gameObject.AddComponent ("GuiSprite");
		this.twoFingersSprite.init (new Vector3 (0.25f, 0.5f, 0), "Textures/Tuto/twoFingers", new Rect (-Screen.height / 6, -Screen.height / 4, Screen.height / 3, Screen.height / 3)).hide ();
	}

	//Update is called once per frame.
	//Update the GUI elemnets of the panel.
	public virtual void Update ()
	{
		//The algorythm is :
		//Wait little time
		//Show 2 fingers one up the other down in vertical mouvemement and switch tutorial.
		//Show 2 fingers in horizontal mouvement and switch tutorial.
		//Show 2 fingers in vertical mouvement and delete panel.
		switch (this.statePanel) {
		case tutoCamMovePanelState.wait:
			//Wait little time
			if (this.oneFinger1Sprite.anim ("wait", typeAnimGui.wait, 0.5f) != 0) {
				this.statePanel = tutoCamMovePanelState.zoomCam;
			}
			break;
		case tutoCamMovePanelState.zoomCam:
			//Show 2 fingers one up the other down in vertical mouvemement (zoom cam)
			if (this.oneFinger1Sprite.translate (new Vector3 (0.55f, 0.6f, 0)).anim ("anim_finger", typeAnimGui.moveFadeBoth, 1.5f) != 0) {
				this.oneFinger1Sprite.anim ("wait_finger", typeAnimGui.wait, 0.8f);
				this.oneFinger1Sprite.setPosition (new Vector3 (0.65f, 0.75f, 0));
			}
			if (this.oneFinger2Sprite.translate (new Vector3 (0.45f, 0.4f, 0)).anim ("anim_finger", typeAnimGui.moveFadeBoth, 1.5f) != 0) {
				this.oneFinger2Sprite.anim ("wait_finger", typeAnimGui.wait, 0.8f);
				this.oneFinger2Sprite.setPosition (new Vector3 (0.35f, 0.25f, 0));
			}
			break;
		case tutoCamMovePanelState.switchTuto:
			//Disapear animation.
			if (this.oneFinger1Sprite.translate (new Vector3 (0.55f, 0.6f, 0)).anim ("anim_finger", typeAnimGui.moveFadeBoth, 1.5f)
			    * this.oneFinger2Sprite.translate (new Vector3 (0.45f, 0.4f, 0)).anim ("anim_finger", typeAnimGui.moveFadeBoth, 1.5f) != 0) {
				this.statePanel = tutoCamMovePanelState.rotCam;
			}
			break;
		case tutoCamMovePanelState.rotCam:
			//Show 2 fingers in horizontal mouvement (rotate cam)
			if (this.twoFingersSprite.translate (new Vector3 (0.75f, 0.5f, 0)).anim ("anim_finger", typeAnimGui.moveFadeBoth, 2f) != 0) {
				this.twoFingersSprite.anim ("wait_finger", typeAnimGui.wait, 0.8f);
				this.twoFingersSprite.setPosition (new Vector3 (0.25f, 0.5f, 0));
			}
			break;
		case tutoCamMovePanelState.switchTuto2:
			//Disapear animation.
			if (this.twoFingersSprite.translate (new Vector3 (0.75f, 0.5f, 0)).anim ("anim_finger", typeAnimGui.moveFadeBoth, 1.5f) != 0) {
				this.statePanel = tutoCamMovePanelState.rotCam2;
				this.twoFingersSprite.setPosition (new Vector3 (0.5f, 0.75f, 0));
			}
			break;
		case tutoCamMovePanelState.rotCam2:
			//Show 2 fingers in vertical mouvement (rotate cam)
			if (this.twoFingersSprite.translate (new Vector3 (0.5f, 0.4f, 0)).anim ("anim_finger", typeAnimGui.moveFadeBoth, 2f) != 0) {
				this.twoFingersSprite.anim ("wait_finger", typeAnimGui.wait, 0.8f);
				this.twoFingersSprite.setPosition (new Vector3 (0.5f, 0.75f, 0));
			}
			break;
		case tutoCamMovePanelState.finish:
			if (this.twoFingersSprite.translate (new Vector3 (0.5f, 0.4f, 0)).anim ("anim_finger", typeAnimGui.moveFadeBoth, 2f) != 0) {
				this.Finish ();
			}
			break;
		}
	}

	/* Notification methods */
	/* ---------------------------------------------------------------------------- */

	//One of the notification functions.
	public virtual void NotificationTouchState (Notification notification)
	{
		if (notification.data != null) {
			//Get the notification state and touch like being an array.
			ArrayList value = (ArrayList)notification.data;
			touchState state = (touchState)value [0];
			Touch[] touch = (Touch[])value [1];

			//Switch for the user's action.
			if (state == touchState.PinchTwoFinger && this.statePanel == tutoCamMovePanelState.zoomCam && this.noMove) {
				this.statePanel = tutoCamMovePanelState.switchTuto;
				this.noMove = false;
			}
			if (state == touchState.SwipeTwoFinger && this.statePanel == tutoCamMovePanelState.rotCam && this.noMove) {
				this.statePanel = tutoCamMovePanelState.switchTuto2;
				this.noMove = false;
			}
			if (state == touchState.SwipeTwoFinger && this.statePanel == tutoCamMovePanelState.rotCam2 && this.noMove) {
				this.statePanel = tutoCamMovePanelState.finish;
				this.noMove = false;
			}
			if (touch [0].phase == TouchPhase.Ended
			    || touch [0].phase == TouchPhase.Canceled
			    || touch [1].phase == TouchPhase.Ended
			    || touch [1].phase == TouchPhase.Canceled) {
				this.noMove = true;
			}
		}
	}

	//Delete the tuto cam move panel.
	public virtual void Finish ()
	{
		//Destroy all guis on scene and the component.
		UnityEngine.Object.Destroy (this.oneFinger1Sprite.destroy ());
		UnityEngine.Object.Destroy (this.oneFinger2Sprite.destroy ());
		UnityEngine.Object.Destroy (this.twoFingersSprite.destroy ());
		this.panels.changePanel ();
	}
}
