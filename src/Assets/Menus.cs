/*
 * Holds one menu component at a time and swaps it, by the menu type's name, whenever setMenu is
 * called.
 */
using System;
using UnityEngine;

[Serializable]
public class Menus : MonoBehaviour
{
	private Component mMenuComponent;

	public virtual void Start()
	{
		setMenu(MenuManager.DefaultMenuManager().getMenu());
	}

	public virtual void setMenu(menuType _menu)
	{
		Destroy(mMenuComponent);
		mMenuComponent = gameObject.AddComponent(_menu.ToString());
	}
}
