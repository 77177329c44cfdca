using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TouchControlsManager : MonoBehaviour
{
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

	public virtual void AddObserver(object _observer)
	{
		NotificationCenter.DefaultCenter().AddObserver(_observer, "NotificationTouchState");
	}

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
			int num = 0;
			Touch val = default(Touch);
			bool flag = false;
			bool flag2 = false;
			if (state == touchState.WaitingFirstTouch)
			{
				num = 0;
				while (num < touchCount)
				{
					val = touches[num];
					if (val.phase != TouchPhase.Ended && val.phase != TouchPhase.Canceled)
					{
						state = touchState.WaitingSecondTouch;
						firstTouchTime = Time.time;
						fingerDown[0] = val.fingerId;
						fingerDownPosition[0] = val.position;
						fingerDownFrame[0] = Time.frameCount;
						break;
					}
					num += 1;
				}
			}
			if (state == touchState.WaitingSecondTouch)
			{
				num = 0;
				while (num < touchCount)
				{
					val = touches[num];
					if (val.phase != TouchPhase.Ended && val.phase != TouchPhase.Canceled && touchCount >= 2 && val.fingerId != fingerDown[0])
					{
						state = touchState.WaitingTwoFingerMovement;
						fingerDown[1] = val.fingerId;
						fingerDownPosition[1] = val.position;
						fingerDownFrame[1] = Time.frameCount;
						break;
					}
					num += 1;
				}
				if (state == touchState.WaitingSecondTouch && !(Time.time <= firstTouchTime + minimumTimeUntilMove) && val.fingerId == fingerDown[0])
				{
					state = touchState.WaitingOneFingerMovement;
				}
				if (state == touchState.WaitingSecondTouch && !(Time.time >= firstTouchTime + minimumTimeUntilMove) && val.fingerId == fingerDown[0] && (val.phase == TouchPhase.Ended || val.phase == TouchPhase.Canceled))
				{
					state = touchState.TapOneFinger;
				}
			}
			if (state == touchState.WaitingOneFingerMovement || state == touchState.SwipeOneFinger)
			{
				num = 0;
				while (num < touchCount)
				{
					val = touches[num];
					if (val.phase == TouchPhase.Moved || val.phase == TouchPhase.Stationary || val.phase == TouchPhase.Ended)
					{
						if (val.fingerId == fingerDown[0])
						{
							fingerTouch[0] = val;
							flag = true;
						}
						else if (val.fingerId == fingerDown[1])
						{
							fingerTouch[1] = val;
							flag2 = true;
						}
					}
					else if (val.phase == TouchPhase.Began)
					{
						if (val.fingerId == fingerDown[0] && fingerDownFrame[0] == Time.frameCount)
						{
							fingerTouch[0] = val;
							flag = true;
						}
						if (val.fingerId == fingerDown[1] && fingerDownFrame[1] == Time.frameCount)
						{
							fingerTouch[1] = val;
							flag2 = true;
						}
						else if (val.fingerId != fingerDown[0] && val.fingerId != fingerDown[1])
						{
							if (!flag)
							{
								fingerDown[0] = val.fingerId;
								fingerTouch[0] = val;
								flag = true;
							}
							else if (!flag2)
							{
								fingerDown[1] = val.fingerId;
								fingerTouch[1] = val;
								flag2 = true;
							}
						}
					}
					num += 1;
				}
				if (!flag || flag2)
				{
					state = touchState.WaitingNoFinger;
				}
				else if (state != touchState.WaitingOneFingerMovement)
				{
					state = touchState.SwipeOneFinger;
				}
				else if (val.phase == TouchPhase.Moved)
				{
					state = touchState.SwipeOneFinger;
				}
				else if (val.fingerId == fingerDown[0] && val.phase == TouchPhase.Ended)
				{
					state = touchState.TapOneFinger;
				}
			}
			if (state == touchState.WaitingTwoFingerMovement || state == touchState.SwipeTwoFinger || state == touchState.PinchTwoFinger || state == touchState.RotateTwoFinger)
			{
				num = 0;
				while (num < touchCount)
				{
					val = touches[num];
					if (val.phase == TouchPhase.Moved || val.phase == TouchPhase.Stationary || val.phase == TouchPhase.Ended)
					{
						if (val.fingerId == fingerDown[0])
						{
							fingerTouch[0] = val;
							flag = true;
						}
						else if (val.fingerId == fingerDown[1])
						{
							fingerTouch[1] = val;
							flag2 = true;
						}
					}
					else if (val.phase == TouchPhase.Began)
					{
						if (val.fingerId == fingerDown[0] && fingerDownFrame[0] == Time.frameCount)
						{
							fingerTouch[0] = val;
							flag = true;
						}
						if (val.fingerId == fingerDown[1] && fingerDownFrame[1] == Time.frameCount)
						{
							fingerTouch[1] = val;
							flag2 = true;
						}
						else if (val.fingerId != fingerDown[0] && val.fingerId != fingerDown[1])
						{
							if (!flag)
							{
								fingerDown[0] = val.fingerId;
								fingerTouch[0] = val;
								flag = true;
							}
							else if (!flag2)
							{
								fingerDown[1] = val.fingerId;
								fingerTouch[1] = val;
								flag2 = true;
							}
						}
					}
					num += 1;
				}
				if (!flag || !flag2)
				{
					if (!(Time.time <= firstTouchTime + minimumTimeUntilMove))
					{
						state = touchState.WaitingNoFinger;
					}
					else if (!flag && !flag2)
					{
						state = touchState.TapTwoFinger;
					}
				}
				else
				{
					Vector2 vector = saveLastVector;
					if (vector == Vector2.zero)
					{
						vector = fingerTouch[1].position - fingerTouch[0].position;
					}
					Vector2 vector2 = fingerTouch[1].position - fingerTouch[0].position;
					if (saveLastVector != vector2)
					{
						saveLastVector = vector2;
					}
					Vector2 vector3 = saveLastPosition;
					if (vector3 == Vector2.zero)
					{
						vector3 = (fingerTouch[0].position + fingerTouch[1].position) / 2f;
					}
					Vector2 vector4 = (fingerTouch[0].position + fingerTouch[1].position) / 2f;
					if (saveLastPosition != vector4)
					{
						saveLastPosition = vector4;
					}
					Vector2 normalized = vector / vector.magnitude;
					Vector2 normalized2 = vector2 / vector2.magnitude;
					float num2 = Vector2.Dot(normalized2, normalized);
					Vector2 vector5 = vector3 - vector4;
					float num3 = vector5.magnitude * swipeDelta;
					float num4 = vector.magnitude - vector2.magnitude;
					float num5 = Mathf.Abs(num4 * pinchDelta);
					float num6 = 0f;
					if (!(num2 >= 1f))
					{
						float num7 = Mathf.Acos(num2);
						Vector3 val2 = new Vector3(vector2.x, vector2.y);
						Vector3 val3 = new Vector3(vector.x, vector.y);
						float z = Vector3.Cross(val2, val3).normalized.z;
						num6 = Mathf.Abs(num7 * 57.29578f * z * rotateDelta);
					}
					if (state == touchState.SwipeTwoFinger)
					{
						num3 *= 2f;
					}
					if (state == touchState.PinchTwoFinger)
					{
						num5 *= 2f;
					}
					if (state == touchState.RotateTwoFinger)
					{
						num6 *= 2f;
					}
					if (num3 != 0f || num5 != 0f || num6 != 0f)
					{
						if (!(num3 < num5) && !(num3 < num6))
						{
							state = touchState.SwipeTwoFinger;
						}
						else if (!(num5 < num3) && !(num5 < num6))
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
		if (state != touchState.WaitingFirstTouch && state != touchState.WaitingSecondTouch && state != touchState.WaitingOneFingerMovement && state != touchState.WaitingTwoFingerMovement && state != touchState.WaitingNoFinger)
		{
			ArrayList arrayList = new ArrayList();
			arrayList.Add(state);
			arrayList.Add(fingerTouch);
			NotificationCenter.DefaultCenter().PostNotification(this, "NotificationTouchState", arrayList);
		}
	}

	[NonSerialized]
	private static TouchControlsManager defaultTouchControlsManager;

	[NonSerialized]
	private static GameObject TouchControlsManagerObject;

	protected float minimumTimeUntilMove;

	protected float swipeDelta;

	protected float pinchDelta;

	protected float rotateDelta;

	protected touchState state;

	protected int[] fingerDown;

	protected Vector2[] fingerDownPosition;

	protected int[] fingerDownFrame;

	protected float firstTouchTime;

	protected Touch[] fingerTouch;

	protected Vector2 saveLastVector;

	protected Vector2 saveLastPosition;
}
