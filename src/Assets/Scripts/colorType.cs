/// <summary>
/// Colors of cubots and cases; None for uncolored entities.
/// </summary>
public enum colorType{
	None,
	Blue,
	Red,
	Green,
	Purple
}
