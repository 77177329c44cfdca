/// <summary>
/// Values naming the waiting steps for fingers and the one- and two-finger gestures recognised.
/// </summary>
public enum touchState{
	WaitingFirstTouch,
	WaitingSecondTouch,
	WaitingOneFingerMovement,
	WaitingTwoFingerMovement,
	WaitingNoFinger,
	TapOneFinger,
	TapTwoFinger,
	SwipeOneFinger,
	SwipeTwoFinger,
	PinchTwoFinger,
	RotateTwoFinger
}
