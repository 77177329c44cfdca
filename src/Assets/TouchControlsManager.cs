/*
 * A per-frame state machine that reads Input.touches and sorts the input into a one- or two-finger
 * tap, swipe, pinch or rotate. It tracks up to two fingers by fingerId in slot 0 and slot 1, and
 * it uses a short time window to tell taps from moves and to wait for a second finger. Once a
 * state is resolved, it is posted through NotificationCenter every frame to observers added with
 * AddObserver. Lifting all fingers resets everything.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TouchControlsManager : MonoBehaviour
{
	/// <summary>
	/// The deltas weight the three two-finger scores before they are compared; rotation is scaled
	/// by 5 per degree.
	/// </summary>
	public TouchControlsManager()
	{
		minimumTimeUntilMove = 0.05f;
		swipeDelta = 1f;
		pinchDelta = 1f;
		rotateDelta = 5f;
		state = touchState.WaitingFirstTouch;
		fingerDown = new int[2];
		fingerDownPosition = new Vector2[2];
		fingerDownFrame = new int[2];
		fingerTouch = new Touch[2];
	}

	public static TouchControlsManager DefaultTouchControlsManager()
	{
		if (!defaultTouchControlsManager)
		{
			TouchControlsManagerObject = new GameObject("Default TouchControls Manager");
			defaultTouchControlsManager = (TouchControlsManager)TouchControlsManagerObject.AddComponent(typeof(TouchControlsManager));
		}
		DontDestroyOnLoad(defaultTouchControlsManager);
		return defaultTouchControlsManager;
	}

	/// <summary>
	/// Observers receive an ArrayList holding the state and then the fingerTouch array.
	/// </summary>
	public virtual void AddObserver(object _observer)
	{
		NotificationCenter.DefaultCenter().AddObserver(_observer, "NotificationTouchState");
	}

	/// <summary>
	/// Zero vectors in the saved fields mean there is no previous two-finger frame yet.
	/// </summary>
	public virtual void ResetTouchState()
	{
		state = touchState.WaitingFirstTouch;
		fingerDown = new int[2];
		fingerDownPosition = new Vector2[2];
		fingerDownFrame = new int[2];
		firstTouchTime = 0f;
		fingerTouch = new Touch[2];
		saveLastVector = Vector2.zero;
		saveLastPosition = Vector2.zero;
	}

	public virtual void Start()
	{
		ResetTouchState();
	}

	public virtual void Update()
	{
		int touchCount = Input.touchCount;
		if (touchCount == 0)
		{
			ResetTouchState();
		}
		else
		{
			Touch[] touches = Input.touches;
			int i = 0;
			Touch touch = default(Touch);
			bool firstFingerFound = false;
			bool secondFingerFound = false;
			// The first touch that has not ended or been canceled becomes finger 0, and its start
			// time begins the 0.05 s window.
			if (state == touchState.WaitingFirstTouch)
			{
				i = 0;
				while (i < touchCount)
				{
					touch = touches[i];
					if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
					{
						state = touchState.WaitingSecondTouch;
						firstTouchTime = Time.time;
						fingerDown[0] = touch.fingerId;
						fingerDownPosition[0] = touch.position;
						fingerDownFrame[0] = Time.frameCount;
						break;
					}
					i += 1;
				}
			}
			if (state == touchState.WaitingSecondTouch)
			{
				i = 0;
				while (i < touchCount)
				{
					touch = touches[i];
					// The second finger must have a different id and needs at least two touches
					// present.
					if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && touchCount >= 2 && touch.fingerId != fingerDown[0])
					{
						state = touchState.WaitingTwoFingerMovement;
						fingerDown[1] = touch.fingerId;
						fingerDownPosition[1] = touch.position;
						fingerDownFrame[1] = Time.frameCount;
						break;
					}
					i += 1;
				}
				// The check uses the touch the loop stopped on. For example, with a first touch at
				// 1.00 s and no second finger by 1.06 s, this becomes one-finger movement.
				if (state == touchState.WaitingSecondTouch && !(Time.time <= firstTouchTime + minimumTimeUntilMove) && touch.fingerId == fingerDown[0])
				{
					state = touchState.WaitingOneFingerMovement;
				}
				// If the first finger lifts inside the window, the input counts as a one-finger
				// tap.
				if (state == touchState.WaitingSecondTouch && !(Time.time >= firstTouchTime + minimumTimeUntilMove) && touch.fingerId == fingerDown[0] && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
				{
					state = touchState.TapOneFinger;
				}
			}
			if (state == touchState.WaitingOneFingerMovement || state == touchState.SwipeOneFinger)
			{
				i = 0;
				while (i < touchCount)
				{
					touch = touches[i];
					if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Ended)
					{
						if (touch.fingerId == fingerDown[0])
						{
							fingerTouch[0] = touch;
							firstFingerFound = true;
						}
						else if (touch.fingerId == fingerDown[1])
						{
							fingerTouch[1] = touch;
							secondFingerFound = true;
						}
					}
					else if (touch.phase == TouchPhase.Began)
					{
						// A Began touch counts as a tracked finger only in the frame it was
						// recorded. An unknown new finger takes the first empty slot.
						if (touch.fingerId == fingerDown[0] && fingerDownFrame[0] == Time.frameCount)
						{
							fingerTouch[0] = touch;
							firstFingerFound = true;
						}
						if (touch.fingerId == fingerDown[1] && fingerDownFrame[1] == Time.frameCount)
						{
							fingerTouch[1] = touch;
							secondFingerFound = true;
						}
						else if (touch.fingerId != fingerDown[0] && touch.fingerId != fingerDown[1])
						{
							if (!firstFingerFound)
							{
								fingerDown[0] = touch.fingerId;
								fingerTouch[0] = touch;
								firstFingerFound = true;
							}
							else if (!secondFingerFound)
							{
								fingerDown[1] = touch.fingerId;
								fingerTouch[1] = touch;
								secondFingerFound = true;
							}
						}
					}
					i += 1;
				}
				// Losing the first finger or gaining a second ends the gesture as WaitingNoFinger.
				// No branch leaves that state until every finger lifts and Update resets.
				if (!firstFingerFound || secondFingerFound)
				{
					state = touchState.WaitingNoFinger;
				}
				else if (state != touchState.WaitingOneFingerMovement)
				{
					state = touchState.SwipeOneFinger;
				}
				else if (touch.phase == TouchPhase.Moved)
				{
					state = touchState.SwipeOneFinger;
				}
				else if (touch.fingerId == fingerDown[0] && touch.phase == TouchPhase.Ended)
				{
					state = touchState.TapOneFinger;
				}
			}
			if (state == touchState.WaitingTwoFingerMovement || state == touchState.SwipeTwoFinger || state == touchState.PinchTwoFinger || state == touchState.RotateTwoFinger)
			{
				i = 0;
				while (i < touchCount)
				{
					touch = touches[i];
					if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Ended)
					{
						if (touch.fingerId == fingerDown[0])
						{
							fingerTouch[0] = touch;
							firstFingerFound = true;
						}
						else if (touch.fingerId == fingerDown[1])
						{
							fingerTouch[1] = touch;
							secondFingerFound = true;
						}
					}
					else if (touch.phase == TouchPhase.Began)
					{
						if (touch.fingerId == fingerDown[0] && fingerDownFrame[0] == Time.frameCount)
						{
							fingerTouch[0] = touch;
							firstFingerFound = true;
						}
						if (touch.fingerId == fingerDown[1] && fingerDownFrame[1] == Time.frameCount)
						{
							fingerTouch[1] = touch;
							secondFingerFound = true;
						}
						else if (touch.fingerId != fingerDown[0] && touch.fingerId != fingerDown[1])
						{
							if (!firstFingerFound)
							{
								fingerDown[0] = touch.fingerId;
								fingerTouch[0] = touch;
								firstFingerFound = true;
							}
							else if (!secondFingerFound)
							{
								fingerDown[1] = touch.fingerId;
								fingerTouch[1] = touch;
								secondFingerFound = true;
							}
						}
					}
					i += 1;
				}
				// If a finger is missing after the window, the gesture is abandoned. Inside the
				// window, with both fingers missing, it becomes a two-finger tap.
				if (!firstFingerFound || !secondFingerFound)
				{
					if (!(Time.time <= firstTouchTime + minimumTimeUntilMove))
					{
						state = touchState.WaitingNoFinger;
					}
					else if (!firstFingerFound && !secondFingerFound)
					{
						state = touchState.TapTwoFinger;
					}
				}
				else
				{
					// On the first measured frame, the current values stand in for the previous
					// ones, so every score is zero and the state is unchanged.
					Vector2 lastVector = saveLastVector;
					if (lastVector == Vector2.zero)
					{
						lastVector = fingerTouch[1].position - fingerTouch[0].position;
					}
					Vector2 fingersVector = fingerTouch[1].position - fingerTouch[0].position;
					if (saveLastVector != fingersVector)
					{
						saveLastVector = fingersVector;
					}
					Vector2 lastPosition = saveLastPosition;
					if (lastPosition == Vector2.zero)
					{
						lastPosition = (fingerTouch[0].position + fingerTouch[1].position) / 2f;
					}
					Vector2 fingersPosition = (fingerTouch[0].position + fingerTouch[1].position) / 2f;
					if (saveLastPosition != fingersPosition)
					{
						saveLastPosition = fingersPosition;
					}
					// The dot product of the unit vectors is the cosine of the turn between
					// frames.
					Vector2 lastDirection = lastVector / lastVector.magnitude;
					Vector2 fingersDirection = fingersVector / fingersVector.magnitude;
					float dot = Vector2.Dot(fingersDirection, lastDirection);
					// Swipe is the midpoint's movement and pinch is the change in finger spacing.
					// For example, spacing going from 100 px to 90 px gives a pinch of 10.
					Vector2 positionDelta = lastPosition - fingersPosition;
					float swipeValue = positionDelta.magnitude * swipeDelta;
					float distanceDelta = lastVector.magnitude - fingersVector.magnitude;
					float pinchValue = Mathf.Abs(distanceDelta * pinchDelta);
					float rotateValue = 0f;
					// Acos runs only below a dot of 1. The cross product of flat vectors points
					// only along z, so the normalized z is ±1 and is removed by Abs. A 2° turn
					// scores 2 × 5 = 10.
					if (!(dot >= 1f))
					{
						float angle = Mathf.Acos(dot);
						Vector3 fingersVector3 = new Vector3(fingersVector.x, fingersVector.y);
						Vector3 lastVector3 = new Vector3(lastVector.x, lastVector.y);
						float z = Vector3.Cross(fingersVector3, lastVector3).normalized.z;
						rotateValue = Mathf.Abs(angle * Mathf.Rad2Deg * z * rotateDelta);
					}
					// The current gesture doubles its own score, so small motion of another kind
					// doesn't displace it.
					if (state == touchState.SwipeTwoFinger)
					{
						swipeValue *= 2f;
					}
					if (state == touchState.PinchTwoFinger)
					{
						pinchValue *= 2f;
					}
					if (state == touchState.RotateTwoFinger)
					{
						rotateValue *= 2f;
					}
					// The highest score wins, and ties go to swipe, then pinch. When all scores
					// are zero, the state stays as it was.
					if (swipeValue != 0f || pinchValue != 0f || rotateValue != 0f)
					{
						if (!(swipeValue < pinchValue) && !(swipeValue < rotateValue))
						{
							state = touchState.SwipeTwoFinger;
						}
						else if (!(pinchValue < swipeValue) && !(pinchValue < rotateValue))
						{
							state = touchState.PinchTwoFinger;
						}
						else
						{
							state = touchState.RotateTwoFinger;
						}
					}
				}
			}
		}
		// Only resolved states are posted. The posted array is the manager's own field, so later
		// frames overwrite its contents.
		if (state != touchState.WaitingFirstTouch && state != touchState.WaitingSecondTouch && state != touchState.WaitingOneFingerMovement && state != touchState.WaitingTwoFingerMovement && state != touchState.WaitingNoFinger)
		{
			ArrayList notificationData = new ArrayList();
			notificationData.Add(state);
			notificationData.Add(fingerTouch);
			NotificationCenter.DefaultCenter().PostNotification(this, "NotificationTouchState", notificationData);
		}
	}

	[NonSerialized]
	private static TouchControlsManager defaultTouchControlsManager;

	[NonSerialized]
	private static GameObject TouchControlsManagerObject;

	/// <summary>
	/// Time in seconds after the first touch before a hold counts as movement or a tap window
	/// closes.
	/// </summary>
	protected float minimumTimeUntilMove;

	protected float swipeDelta;

	protected float pinchDelta;

	protected float rotateDelta;

	protected touchState state;

	/// <summary>
	/// The fingerIds held in slot 0 and slot 1.
	/// </summary>
	protected int[] fingerDown;

	protected Vector2[] fingerDownPosition;

	/// <summary>
	/// The frame in which each slot's finger was recorded, used to accept its Began phase.
	/// </summary>
	protected int[] fingerDownFrame;

	protected float firstTouchTime;

	protected Touch[] fingerTouch;

	/// <summary>
	/// The finger-to-finger vector from the previous frame, where zero means none.
	/// </summary>
	protected Vector2 saveLastVector;

	/// <summary>
	/// The fingers' midpoint from the previous frame, where zero means none.
	/// </summary>
	protected Vector2 saveLastPosition;
}
