/// <summary>
/// Values naming the fade, lose, end-of-demo and win panels and twelve tutorial panels.
/// </summary>
public enum panelType{
	FadePanel,
	LosePanel,
	EndDemoPanel,
	WinPanel,
	TutoBasicMovePanel,
	TutoCamMovePanel,
	TutoPauseMenuPanel,
	TutoRedCubePanel,
	TutoPurpleCubePanel,
	TutoGreenCubePanel,
	TutoButtonPanel,
	TutoButtonColorPanel,
	TutoNoEdgePanel,
	TutoSwapPanel,
	TutoTeleportPanel,
	TutoWinCubot
}
