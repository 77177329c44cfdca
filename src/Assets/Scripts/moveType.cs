/// <summary>
/// Steps a cubot takes; mirror swaps the xUp/xDown and zUp/zDown pairs.
/// </summary>
public enum moveType{
	Wait,
	WaitFall,
	xUp,
	xDown,
	yUp,
	yDown,
	yDownElevator,
	zUp,
	zDown
}
