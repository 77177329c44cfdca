/*
 * Turns two-finger touch gestures into scaling and rotation of the object this component sits on.
 * Start registers it with the touch manager, which sends NotificationTouchState an ArrayList
 * holding the gesture state and the touches. Only pinch and two-finger swipe reach CameraControl,
 * and only while getLockTouchToPanel returns true. Each gesture is compared with the last saved
 * finger vector or midpoint, and a 0.1-second timer clears that saved state so a new gesture
 * starts with zero delta.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraController : MonoBehaviour
{   
   /// <summary>
   /// Scale change per pixel of pinch-distance change: pinching the fingers 100 pixels closer adds
   /// 0.5 to each scale axis.
   /// </summary>
   protected float zoomEpsilon = 0.005f;
   protected float rotateEpsilon = 0.25f;

   protected Game game;
   protected GameObject cameraObject;

   protected Vector2 saveLastVector;
   protected Vector2 saveLastPosition;


   public virtual void Start()
   {
	   game = GameObject.Find("Game").GetComponent("Game") as Game;
	   cameraObject = gameObject;

	   TouchControlsManager.DefaultTouchControlsManager().AddObserver(this);

	   saveLastVector = Vector2.zero;
	   saveLastPosition = Vector2.zero;
   }

  public virtual void NotificationTouchState(Notification notification)
  {
   if (notification.data != null)
   {
	    ArrayList list = notification.data as ArrayList;
	    var state = (touchState)list[0];
	    Touch[] touches = list[1] as Touch[];


	    if(state == touchState.SwipeTwoFinger && game.getPanels().getLockTouchToPanel())
	    {
	      CameraControl(touches[0], touches[1], state);
	    }

	    if(state == touchState.PinchTwoFinger && game.getPanels().getLockTouchToPanel())
	    {
	      CameraControl(touches[0], touches[1], state);
	    }
   }
   	   
  }


  public virtual void CameraControl(Touch touch0, Touch touch1, touchState state) 
  {
	if (state == touchState.PinchTwoFinger)
	{
		var lastVector = saveLastVector;
		// Zero means nothing is saved yet, either on the first frame or after saveReset, so the
		// current vector is used and the delta is zero.
		if (lastVector == Vector2.zero)
			lastVector = touch1.position - touch0.position;
		var vect = touch1.position - touch0.position;
		if(saveLastVector != vect)
			saveLastVector = vect;

		var delta = (lastVector.magnitude - vect.magnitude) * zoomEpsilon;
		cameraObject.transform.localScale = cameraObject.transform.localScale + new Vector3(delta, delta, delta);
		// Scale is clamped to the range 0.75 to 2. Only x is checked because all three axes change
		// together.
		if(cameraObject.transform.localScale.x <= 0.75f)
			cameraObject.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
		if(cameraObject.transform.localScale.x >= 2)
			cameraObject.transform.localScale = new Vector3(2, 2, 2);
	}

	if (state == touchState.SwipeTwoFinger)
	{
		var lastPosition = saveLastPosition;
		if (lastPosition == Vector2.zero)
			lastPosition = (touch0.position + touch1.position) / 2;
		var pos = (touch0.position + touch1.position) / 2;
		if(saveLastPosition != pos)
			saveLastPosition = pos;

		var deltaPosition = lastPosition - pos;
	
		var rotx = (-deltaPosition.x) * rotateEpsilon;
		var roty = deltaPosition.y * rotateEpsilon;

		// Pitch changes only if the result stays within 0 to 50 degrees, while yaw is always
		// applied.
		if(cameraObject.transform.localEulerAngles.x+roty >= 0 && cameraObject.transform.localEulerAngles.x+roty <= 50)
			cameraObject.transform.localEulerAngles = new Vector3(cameraObject.transform.localEulerAngles.x+roty, cameraObject.transform.localEulerAngles.y, cameraObject.transform.localEulerAngles.z);
	
		cameraObject.transform.localEulerAngles = new Vector3(cameraObject.transform.localEulerAngles.x, cameraObject.transform.localEulerAngles.y+rotx, cameraObject.transform.localEulerAngles.z);
	}

	// The timer restarts on every call, so saveReset fires only 0.1 s after the last gesture
	// event.
	CancelInvoke("saveReset");
	Invoke("saveReset", 0.1f);
  }

  public virtual void saveReset()
  {
	saveLastVector = Vector2.zero;
	saveLastPosition = Vector2.zero;
  }


  public virtual void Update() 
  {
   
  }
}
