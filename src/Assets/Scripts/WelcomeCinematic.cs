/*
 * Welcome title sequence: two hidden text components fade in together, hold, fade out, and then
 * control passes to the level manager to start level 1 through startLevelNoCinematic.
 */
using UnityEngine;

public enum level1CinematicState{
	showTitle,
	waitTitle,
	hideTitle,
	finish
}

[System.Serializable] public class WelcomeCinematic : MonoBehaviour {
	level1CinematicState state;
	Text titleText;
	Text subtitleText;
	
	public new void Start()
	{
		state = level1CinematicState.showTitle;
		
		titleText = gameObject.AddComponent<Text>();
		titleText.init(new Vector3(0.5f, 0.55f, 0.1f), "Welcome to CUBOT", Color.black, Screen.height / 10).hide();
		subtitleText = gameObject.AddComponent<Text>();
		subtitleText.init(new Vector3(0.5f, 0.45f, 0.1f), "A puzzle game with cubes", Color.black, Screen.height / 20).hide();
	}
	
	public new void Update()
	{
		switch (state)
		{
		case level1CinematicState.showTitle:
			// As in the splash screen, the state moves on only when both anim results are
			// non-zero; the wait phase is given 2f against 0.5f for the fades.
			if (titleText.anim("show_title", typeAnimGui.fadeShow, 0.5f) * subtitleText.anim("show_title", typeAnimGui.fadeShow, 0.5f) != 0)
				state = level1CinematicState.waitTitle;
			break;
			
		case level1CinematicState.waitTitle:
			if (titleText.anim("wait_title", typeAnimGui.wait, 2f) * subtitleText.anim("wait_title", typeAnimGui.wait, 2f) != 0)
				state = level1CinematicState.hideTitle;
			break;
			
		case level1CinematicState.hideTitle:
			if (titleText.anim("hide_title", typeAnimGui.fadeHide, 0.5f) * subtitleText.anim("hide_title", typeAnimGui.fadeHide, 0.5f) != 0)
				state = level1CinematicState.finish;
			break;
			
		case level1CinematicState.finish:
			// Finish is called on each Update while the state stays at finish.
			Finish();
			break;
		} // end switch
	}
	
	new public void Finish()
	{
		LevelsManager.DefaultLevelsManager().startLevelNoCinematic(1);
	}
}
