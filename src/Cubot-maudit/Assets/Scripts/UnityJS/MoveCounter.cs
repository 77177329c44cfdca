/*
 * Shows the move count as on-screen text that slides in when setCount is called and slides out
 * after two seconds without a single-finger touch. setCount only raises a flag, and Update runs
 * the show or hide animation each frame until anim returns nonzero; showing wins over hiding when
 * both flags are set.
 */
using UnityEngine;

[System.Serializable]
public class MoveCounter : MonoBehaviour
{
	private Text nbrMoveCounter;

	private bool etatDisplay;
	
	private bool showMoveCounter;
	private bool hideMoveCounter;
	private float timeAtShowing;
	
	public virtual void setCount(int _nbrMove, int _bestScore)
	{
		nbrMoveCounter.setText(_nbrMove.ToString());
		
		if(_nbrMove > _bestScore)
			nbrMoveCounter.setColor(new Color32(255,68,68,255));
		
		showMoveCounter=true;
	}
	
	public virtual void Start()
	{
		nbrMoveCounter=gameObject.AddComponent("Text") as Text;
		nbrMoveCounter.init(new Vector3(0.5f,1f,-1000),"0", new Color32(47,164,231,255),Screen.height/8).setAnchor(TextAnchor.UpperCenter).addToLayer(8).setFont("Fonts/latohairline").hide();
	}
	
	public virtual void Update()
	{
		// A one-finger touch restarts the two-second timer, so the counter stays visible while the
		// player keeps touching.
		if (Input.touchCount==1) timeAtShowing = Time.time;
		if (timeAtShowing+2f <= Time.time && etatDisplay) hideMoveCounter=true;
		
		if (showMoveCounter)
		{
			etatDisplay=true;
			
			timeAtShowing = Time.time;
			
			if (nbrMoveCounter.anim("show",typeAnimGui.slideVerticalShow,0.25f) != 0) 
				showMoveCounter = false;
		}
		else if (hideMoveCounter)
		{
			etatDisplay=false;
			
			if (nbrMoveCounter.anim("hide",typeAnimGui.slideVerticalHide,0.5f) != 0) 
				hideMoveCounter = false;
		}
	}
}
