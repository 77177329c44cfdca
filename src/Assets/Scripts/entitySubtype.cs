/// <summary>
/// Kinds of case; None for plain cases and for cubots.
/// </summary>
public enum entitySubtype{
	None,
	CaseButton,
	CaseDoor,
	CaseSwap,
	CaseTeleport
}
