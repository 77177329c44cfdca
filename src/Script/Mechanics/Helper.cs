/*
 * Shows a Play Solution button over a white backdrop and, once the button is tapped, replays the
 * level's stored solution move by move through Game. In init, if the level wants a solution, it
 * clears that flag, keeps the moves and enters show; otherwise it goes straight to finish. Update
 * then steps through show, wait, hide, activate and finish in that order.
 */
using UnityEngine;

enum helperState
{
  none,
  show,
  wait,
  hide,
  activate,
  finish
}

[System.Serializable]
public class Helper : MonoBehaviour
{
  private helperState state = helperState.none;
  private bool activate;
  private bool showSolution;
  private Level level;
  private Game game;
  private moveType[] moveArray;
  private int moveStep;

  private float startTimeHelper;

  private Button playButton;
  private Background whiteBackground;


  public virtual void Start()
  {
    whiteBackground = gameObject.AddComponent("Background") as Background;
    whiteBackground.init("Textures/Interface/white_40_background", -2).hide();

    playButton = gameObject.AddComponent("Button") as Button;
	playButton.init(new Vector3(0.5f, 0.5f, -1), "Play Solution", Color.white, Screen.height/8, "Textures/Interface/button_blue", new Rect(-Screen.height/2, -Screen.height/8, Screen.height, Screen.height/4)).setPixelOffset(new Vector2(0, Screen.height/64)).hide();
  }

  public virtual void Update()
  {
	switch(state)
	{
	  case helperState.show:
		// The state advances only when both anim calls return non-zero.
		if(whiteBackground.anim("show_button", typeAnimGui.fadeShow, 0.5f) * playButton.anim("show_button", typeAnimGui.slideVerticalShow, 0.5f) != 0)
		  state = helperState.wait;
		break;

	  case helperState.wait:
		// A single touch on the button presses it, and lifting that touch starts the hide step.
		if(Input.touchCount == 1 && playButton.hitTest(Input.touches[0].position))
		{
		  playButton.pressDown();
		  if(Input.touches[0].phase == TouchPhase.Ended)
			state = helperState.hide;
		}
		break;

	  case helperState.hide:
		if(whiteBackground.anim("hide_button", typeAnimGui.fadeHide, 0.5f) * playButton.anim("hide_button", typeAnimGui.slideVerticalHide, 0.5f) != 0)
		  state = helperState.activate;
		break;

	  case helperState.activate:
		if(moveArray.Length > moveStep)
		{
			// When helperMove returns true, the step advances and the next move gets a start time
			// one second later.
			if(game.helperMove(moveArray[moveStep], startTimeHelper))
			{
				moveStep++;
				startTimeHelper = Time.time + 1;
			}
		}
		else
			state = helperState.finish;
		break;

	  case helperState.finish:
		finish();
		break;
	}
  }
	
  public virtual bool isActivate() { return activate; }
  public virtual bool isShowSolution() { return showSolution; }

  public virtual void init(Level _level, Game _game)
  {
    if(_level.getWantSolution())
     {
	   _level.setWantSolution(false);
     
       level = _level;
	   game = _game;
       activate = true;
       showSolution = true;
       moveArray = level.getSolution();
       state = helperState.show;
     }
     else
       state = helperState.finish;
  }

  public virtual void finish()
  {
    activate = false;

    Destroy(playButton.destroy());
    Destroy(whiteBackground.destroy());
  }



}
