/// <summary>
/// Menus that setMenu can show; each name is also the component class added.
/// </summary>
public enum menuType{
	MainMenu,
	EpisodeSelectionMenu,
	LevelSelectionMenu,
	OptionsMenu,
	CreditsMenu,
	EasterEggMenu,
	GiveRatingMenu,
	MoreUnlockMenu,
	PremiumPresentationMenu,
	BuyLevelsMenu
}
