/*
 * Splash screen run on startup: Start whites out the camera, keeps the screen awake, applies
 * one-time saved-data upgrades when the stored app version differs, and builds a hidden logo
 * sprite and text sprite. Update then steps a show, wait, hide state machine on both sprites and
 * finally loads the "Menus" scene.
 */
using UnityEngine;

public enum splashScreenState{
	show,
	wait,
	hide,
	finish
}

[System.Serializable] public class SplashScreenCinematic : MonoBehaviour {
	splashScreenState stateSplash;
	GuiSprite logoSprite;
	GuiSprite textSprite;
	
	public new void Start()
	{
		var camera = gameObject.GetComponent("Camera") as Camera;
		camera.backgroundColor = Color.white;
		
		stateSplash = splashScreenState.show;
		
		MusicManager.DefaultMusicManager().playLoop();
		// A value of -1 is Unity's never-sleep setting, so the device stays awake.
		Screen.sleepTimeout = -1;
		
		// A missing key reads as "0.0.0", so a first install takes the same path as upgrading from
		// 1.0.3.
		string oldAppVersion = PlayerPrefs.GetString("AppVersion", "0.0.0");
		string newAppVersion = GlobalVariables.appVersion;
		
		// Si c'est un nouvelle version
		if (oldAppVersion != newAppVersion)
		{
			// Cases chain through goto, so an older version runs every later step: from 1.0.3 all
			// three, from 1.0.4 the unlock and the save, from 1.0.6 only the save; a version
			// matching no case runs nothing and the stored version is not rewritten.
			switch (oldAppVersion)
			{
			case "0.0.0":
			case "1.0.3":
				// On met a jours le Nbr Move de chaque niveau
				Level[] levels = LevelsManager.DefaultLevelsManager().getLevels();
				foreach (Level level in levels)
					if (level.getIsFinish() && level.getIsFinishNbrMove() < level.getIsWorldFinishNbrMove())
						level.setIsFinishNbrMove(level.getIsWorldFinishNbrMove());
				goto case "1.0.4";
				
			case "1.0.4":
				// On debloque le dernier niveau
				LevelsManager.DefaultLevelsManager().unlockLevel();
				goto case "1.0.6";
				
			case "1.0.6":
				// On met a jour la version de l'app
				PlayerPrefs.SetString("AppVersion", newAppVersion);
				PlayerPrefs.Save();
				break;
			} // end switch
		} //end if
		
		// Affichage du logo et du text
		logoSprite = gameObject.AddComponent<GuiSprite>();
		logoSprite.init(
			new Vector3(0.425f, 0.5f, 0f),
			"Textures/Interface/fentavio_games_logo",
			new Rect(-Screen.width / 4, -Screen.width / 8, Screen.width / 4, Screen.width / 4)
			).hide();
		
		textSprite = gameObject.AddComponent<GuiSprite>();
		textSprite.init(
			new Vector3(0.425f, 0.5f, 0f),
			"Textures/Interface/fentavio_games_text",
			new Rect(0, -Screen.width / 8, Screen.width * 1.5f / 4, Screen.width / 4)
			).hide();
	}
	
	public new void Update()
	{
		switch (stateSplash)
		{
		case splashScreenState.show:
			// The product is non-zero only when both sprites' anim calls return non-zero in the
			// same frame; since * does not short-circuit, both sprites are animated every frame.
			if (logoSprite.anim("splash_show", typeAnimGui.slideInvertHorizontalShow, 1f) * textSprite.anim("splash_show", typeAnimGui.slideHorizontalShow, 1f) != 0)
				stateSplash = splashScreenState.wait;
			break;
			
		case splashScreenState.wait:
			if (logoSprite.anim("splash_wait", typeAnimGui.wait, 1f) * textSprite.anim("splash_wait", typeAnimGui.wait, 1f) != 0)
				stateSplash = splashScreenState.hide;
			break;
			
		case splashScreenState.hide:
			if (logoSprite.anim("splash_hide", typeAnimGui.fadeHide, 1f) * textSprite.anim("splash_hide", typeAnimGui.fadeHide, 1f) != 0)
				stateSplash = splashScreenState.finish;
			break;
			
		case splashScreenState.finish:
			Application.LoadLevel("Menus");
			break;
		} // end switch
	}
}
