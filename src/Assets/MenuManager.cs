/*
 * Keeps one menu manager alive across scenes, created on first request, and holds a menu choice
 * that each read consumes.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuManager : MonoBehaviour
{
	public static MenuManager DefaultMenuManager()
	{
		if (!defaultMenuManager)
		{
			menuManagerObject = new GameObject("Default Menu Manager");
			defaultMenuManager = (MenuManager)menuManagerObject.AddComponent(typeof(MenuManager));
		}
		// This runs on every call, so the object survives scene loads whichever call created it.
		DontDestroyOnLoad(defaultMenuManager);
		return defaultMenuManager;
	}

	public virtual void setMenu(menuType _menu)
	{
		mMenu = _menu;
	}

	public virtual menuType getMenu()
	{
		// The pending value is returned once and then reset, so a second call right after returns
		// MainMenu.
		menuType result = mMenu;
		mMenu = menuType.MainMenu;
		return result;
	}

	public virtual void resetMenu()
	{
		mMenu = menuType.MainMenu;
	}

	[NonSerialized]
	private static MenuManager defaultMenuManager;

	[NonSerialized]
	private static GameObject menuManagerObject;

	private menuType mMenu = menuType.MainMenu;
}
