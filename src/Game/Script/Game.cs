/*
 * Runs one level as a MonoBehaviour. On Start it finds the stage, move counter and panels. It
 * turns swipes and double taps from the touch manager into cubot moves or a pause, and each frame
 * it checks whether every cubot has settled. Moves are counted through the increaseNbrMove flag
 * that cubots raise, and victory comes when the placed cubots reach nbrCubotForWin. A helper can
 * also drive moves through helperMove.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Game : MonoBehaviour
{
  [System.NonSerialized]
  public static int NBR_MOVE_MUSIC = 20;

  public int levelNum;
  public int nbrCubotForWin;
  protected Panels panels;
  protected Stage stage;
  protected MoveCounter moveCounter;
  protected Helper helper;
  
  protected GameObject cameraObject;

  protected bool cubotsReady;
  protected int nbrMove;
  /// <summary>
  /// Raised by cubots that really step and consumed once in Update after all cubots settle, so a
  /// swipe that moves several cubots counts as one move.
  /// </summary>
  protected bool increaseNbrMove;
  protected bool victory;
  protected bool lose;
  protected bool gameRunning;

  protected float firstTapTime;
  protected int bestScore;

  /// <summary>
  /// Vector2.zero marks that no swipe has started, and touchMove resets both points after each
  /// finished swipe.
  /// </summary>
  protected Vector2 beganPoint = Vector2.zero;
  protected Vector2 endedPoint = Vector2.zero;

  /// <summary>
  /// History of requested moves, printed only when GlobalVariables.debugShowMove is set.
  /// </summary>
  protected ArrayList moveRealised = new ArrayList();

  public virtual void Start()
  {
    panels = gameObject.GetComponent("Panels") as Panels;
    helper = gameObject.AddComponent("Helper") as Helper;
    stage = GameObject.Find("Stage").GetComponent("Stage") as Stage;
    moveCounter = GameObject.Find("MoveCounter").GetComponent("MoveCounter") as MoveCounter;
    cameraObject = GameObject.Find("Camera");

	cubotsReady = true;
    nbrMove = 0;
	increaseNbrMove = false;
	victory = false;
	lose = false;
	gameRunning = true;

	firstTapTime = 0;
	// Best score, passed to the move counter together with the current count.
	bestScore = LevelsManager.DefaultLevelsManager().getLevel(levelNum).getIsWorldFinishNbrMove();	

    TouchControlsManager.DefaultTouchControlsManager().AddObserver(this);
    MusicManager.DefaultMusicManager().playLoop();
    helper.init(LevelsManager.DefaultLevelsManager().getLevel(levelNum), this);
  }

  public virtual void Update()
  {
	if(Input.GetKey(KeyCode.Escape) && gameRunning && !victory)
	{
		onPauseGame();
	}

  	if(gameRunning)
	{
		var nbrCubotFinish = 0;
		var cubots = stage.getCubots();
		// A cubot that is moving, animating or teleporting makes the board not ready, and only
		// cubots at rest count as placed.
		cubotsReady = true;

		foreach(EntityCubot moveCubot in cubots)
		{
			if(moveCubot.getIsMoving() || moveCubot.getIsAnimating() || moveCubot.getIsTeleport())
			{
			   	cubotsReady = false;
			}
			else
			{
				if(moveCubot.getIsPlaced())
				{
			  	  nbrCubotFinish++;
				}
			}
		}

		if(cubotsReady && increaseNbrMove)
		{
			nbrMove++;
			increaseNbrMove = false;
			moveCounter.setCount(nbrMove, bestScore);
		}

		// Winning needs the exact number of placed cubots, all at rest. The victory flag stops
		// this from firing twice, and the level is saved as finished only when the solution was
		// not shown.
		if((nbrCubotFinish==nbrCubotForWin) && cubotsReady && !victory)
		{
			MusicManager.DefaultMusicManager().playMusic(Resources.Load("Sounds/Music_Win_Daybreak") as AudioClip);

			if(GlobalVariables.debugShowMove)
			{
				string moves = "[";

				foreach(moveType move in moveRealised)
				{
					moves = moves + "moveType." + move + ", ";
				}

				// Cuts the trailing comma and space, giving for example [moveType.xUp,
				// moveType.zDown].
				moves = moves.Substring(0, moves.Length - 2) + "]";
				Debug.Log(moves);
			}
			
			Invoke("startWinPanel", 0.5f);
			victory = true;
			if(!helper.isShowSolution())
				LevelsManager.DefaultLevelsManager().getLevel(levelNum).setIsFinish(true , nbrMove);
		}
	}
  }	
   
  public virtual int getNbrMove() { return nbrMove; }
  public virtual int getLevelNum() { return levelNum; }
  public virtual bool getGameRunning() { return gameRunning; }
  public virtual Panels getPanels() { return panels; }
  public virtual Stage getStage() { return stage; }

  public virtual void setIncreaseNbrMove() { increaseNbrMove = true; }

  public virtual void startWinPanel()
  {
	panels.setWinPanel();
  } 

  public virtual void onPauseGame()
  {
	gameRunning = false;
	panels.createPausePanel();
  }

  public virtual void onResumeGame()
  {
	gameRunning = true;
	panels.destroyPausePanel();
  }

  public virtual void touchMove(Touch touch0)
  {
	  if(beganPoint == Vector2.zero)
	  {
		beganPoint = touch0.position;
	  }
	  else
	  {
		if(touch0.phase == TouchPhase.Ended)
		{
		  endedPoint = touch0.position;

		  // The screen swipe is placed in the XZ plane, rotated by the camera's Euler angles into
		  // world axes, then normalised. Its y is 0, so only the x and z terms of each row matter.
		  Vector2 vect = endedPoint - beganPoint;
		  Vector3 vect3 = new Vector3(vect.x, 0, vect.y);


		  var angX = cameraObject.transform.eulerAngles.x * Mathf.Deg2Rad;
		  var angY = cameraObject.transform.eulerAngles.y * Mathf.Deg2Rad;
		  var angZ = cameraObject.transform.eulerAngles.z * Mathf.Deg2Rad;

		  Vector3 rotMatrix = new Vector3(	vect3.x * (Mathf.Cos(angZ)*Mathf.Cos(angY)) + vect3.y *    (Mathf.Sin(angZ)*Mathf.Cos(angX) - Mathf.Cos(angZ)*Mathf.Sin(angY)*Mathf.Sin(angX)) + vect3.z *     (Mathf.Sin(angZ)*Mathf.Sin(angX) + Mathf.Cos(angZ)*Mathf.Sin(angY)*Mathf.Cos(angX)),
												0,
										 		vect3.x *                          -Mathf.Sin(angY) + vect3.y *    (-Mathf.Cos(angY) * Mathf.Sin(angX))                     + vect3.z *     (Mathf.Cos(angY) * Mathf.Cos(angX)));

		  Vector3 normSwipe = rotMatrix.normalized;
		  var valueX = normSwipe.x;
		  var valueZ = normSwipe.z;

		  var absValueX = Mathf.Abs(valueX);
		  var absValueZ = Mathf.Abs(valueZ);

		  // A direction wins only if it beats the other by 0.25. For example, (0.9, 0.44) gives
		  // xUp, while (0.8, 0.6) is too diagonal and is ignored.
		  if(absValueX > absValueZ + 0.25f)
		  {
			if(valueX > 0)
			  moveCubots(moveType.xUp);
			else
			  moveCubots(moveType.xDown);
		  }
		  else if(absValueZ > absValueX + 0.25f)
		  {
			if(valueZ > 0)
			  moveCubots(moveType.zUp);
			else
			  moveCubots(moveType.zDown);
		  }
	
		  beganPoint = Vector2.zero;
		  endedPoint = Vector2.zero;
		}
	  }
  }

  public virtual void moveCubots(moveType _move)
  {	
	// Every cubot gets the same move, and each one decides in its own update whether it can go.
	moveRealised.Add(_move);

	MusicManager.DefaultMusicManager().playMusic(Resources.Load("Sounds/Sound_Move_" + Random.Range(1,1+NBR_MOVE_MUSIC)) as AudioClip);

	foreach(EntityCubot cubot in stage.getCubots())
	{
		cubot.move(_move);
	}
  }


  public virtual bool helperMove(moveType _move, float _timeStart)
  {
		// A helper move is refused while cubots are busy, while the game is paused, or before its
		// start time. The return value tells the caller whether it ran.
		if(cubotsReady && gameRunning && _timeStart < Time.time)
		{
			moveCubots(_move);
			return true;
		}

		return false;
  }


  public virtual void NotificationTouchState(Notification notification)
  {
   if (notification.data != null && panels.getLockTouchToPanel() && gameRunning)
   {
	    // Notification data is read as [touchState, Touch[]], and only the first touch drives a
	    // swipe.
	    ArrayList list = notification.data as ArrayList;
	    var state = (touchState)list[0];

	    if(state == touchState.SwipeOneFinger && cubotsReady && !victory && !helper.isActivate())
	    {
	      Touch[] touches = list[1] as Touch[];
	      touchMove(touches[0]);
	    }
	    if(state == touchState.TapOneFinger)
	    {
		  // A second tap within 0.5 s of the first pauses the game. A tap at the same time value
		  // does not count as a double tap, and a slower tap restarts the window.
		  if((Time.time - firstTapTime <= 0.5f) && Time.time != firstTapTime && !victory)
		  {
		    firstTapTime = 0;
		    onPauseGame();


		  }
		  else
		    firstTapTime = Time.time;	   
	    }
   }   	   
  }


}
