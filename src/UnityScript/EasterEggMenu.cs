/*
 * Plays a hidden boot-screen sequence: a blue background fades in, a block-character picture is
 * typed onto a text widget a few characters at a time behind a blinking cursor, and then the
 * screen fades out to the main menu. Start builds the widgets and the full text. Update runs a
 * three-state machine (show, boot, returnMenu) once per frame, and all of its timing comes from
 * Time.time stamps kept in fields. Escape, a double tap, or three seconds after the text is
 * complete each lead to returnMenu, whose fade ends in changeMenu handing control back to Menus.
 */
using System;
using UnityEngine;

/// <summary>
/// Phases of the sequence, which Update only ever moves forward: show fades the background in, boot
/// types the text, and returnMenu fades everything out and leaves.
/// </summary>
public enum easterEggMenuState{
	show,
	boot,
	returnMenu
}

[System.Serializable]
public class EasterEggMenu : MonoBehaviour
{
	private Menus menus;
	private easterEggMenuState stateMenu;
	private Background blueBackground;
	/// <summary>
	/// Characters not yet shown; Update moves them from the front of this string into textShow, so
	/// it shrinks to empty as the picture is typed.
	/// </summary>
	private string text;
	private string textShow;
	private Text bootText;
	/// <summary>
	/// Time.time of the last typing step; the fast or random delay is measured from it to decide
	/// when the next chunk appears.
	/// </summary>
	private float lastUpdate;
	/// <summary>
	/// Cursor appended after textShow; it toggles between "_" and empty every half second while
	/// typing.
	/// </summary>
	private string underscore;
	private float blinkUnderscore;
	/// <summary>
	/// Zero until the last characters have been shown, then the Time.time of that moment; the
	/// three-second exit delay counts from it.
	/// </summary>
	private float endWait;
	private bool speedScroll;
	/// <summary>
	/// Time.time when the last single touch began without completing a double tap; zero until the
	/// first tap.
	/// </summary>
	protected float firstTapTime;

	public virtual void Start()
	{
		// Menus is looked up on the same GameObject, and changeMenu relies on finding it there.
		menus = (Menus)gameObject.GetComponent("Menus");
		stateMenu = easterEggMenuState.show;
		blueBackground = (Background)gameObject.AddComponent("Background");
		// The background starts hidden so the show state can fade it in.
		blueBackground.init("Textures/Interface/blue_background", 0).hide();
		bootText = (Text)gameObject.AddComponent("Text");
		// Font size is an integer share of screen height, so an 840-pixel screen gives 20; the
		// text is anchored at its lower centre.
		bootText.init(new Vector3(0.5f, 0, 0.2f), string.Empty, Color.white, Screen.height / 42).setPixelOffset(new Vector2(10, 10)).setAnchor(TextAnchor.LowerCenter).setAlignment(TextAlignment.Center).show();
		textShow = string.Empty;
		underscore = string.Empty;
		lastUpdate = 0;
		blinkUnderscore = 0;
		endWait = 0;
		firstTapTime = 0;
		speedScroll = false;
		// The picture is assembled row by row, and every row except the last ends in a newline;
		// its length sets how long typing lasts, since it is consumed five characters per step.
		text = string.Empty;
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ██ ██ ██ ██ ██ ██ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ██ ██ ██ ██ ██ ██ ██ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ██ ██ ██ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▓▓ ▓▓ ██ ██ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ▒▒ ▒▒ ── ── ▒▒ ▓▓ ▓▓ ▓▓ ▒▒ ▒▒ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ▒▒ ▒▒ ── ── ── ▓▓ ▓▓ ▓▓ ▒▒ ▒▒ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ▒▒ ▒▒ ── ── ── ── ▓▓ ▓▓ ▒▒ ▒▒ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ▒▒ ▒▒ ── ── ── ── ▓▓ ▓▓ ▒▒ ▒▒ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ▒▒ ▒▒ ██ ── ── ── ▓▓ ▓▓ ▒▒ ▒▒ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ▒▒ ▒▒ ██ ██ ██ ██ ▓▓ ▓▓ ▒▒ ▒▒ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ██ ▒▒ ▒▒ ██ ██ ██ ██ ██ ▓▓ ▒▒ ▒▒ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ██ ▒▒ ▒▒ ▒▒ ██ ██ ██ ██ ██ ▒▒ ▒▒ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ▒▒ ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ██ ██ ██ ██ ── ── ██ ██ ██ ██ ██ ── ── ██ ██ ██ ██ ── ── ██ ██ ██ ── ── ██ ██ ██ ██ ── ── ██ ── ── ── ── ── ██ ── ── ── ██ ── ── ── ── \n";
		text += "── ── ── ── ██ ── ── ── ██ ── ── ── ██ ── ── ── ██ ── ── ── ── ── ██ ── ── ── ██ ── ██ ── ── ── ██ ── ██ ── ── ── ── ── ██ ── ── ── ██ ── ── ── ── \n";
		text += "── ── ── ── ██ ── ── ── ██ ── ── ── ██ ── ── ── ██ ── ── ── ── ── ██ ── ── ── ██ ── ██ ── ── ── ██ ── ██ ── ── ── ── ── ██ ── ── ── ██ ── ── ── ── \n";
		text += "── ── ── ── ██ ── ── ── ██ ── ── ── ██ ── ── ── ██ ── ── ── ── ── ██ ── ── ── ██ ── ██ ██ ██ ██ ── ── ██ ── ── ── ── ── ── ██ ── ██ ── ── ── ── ── \n";
		text += "── ── ── ── ██ ── ── ── ██ ── ██ ██ ██ ██ ██ ── ── ██ ██ ██ ██ ── ── ██ ██ ██ ── ── ██ ── ── ── ── ── ██ ██ ██ ██ ██ ── ── ── ██ ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ██ ██ ██ ██ ── ── ██ ██ ██ ── ── ── ██ ██ ██ ── ── ██ ██ ██ ██ ██ ── ── ██ ██ ██ ██ ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ██ ── ── ── ── ── ██ ── ── ── ██ ── ██ ── ██ ── ██ ── ██ ── ── ── ── ── ██ ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ██ ── ██ ██ ██ ── ██ ██ ██ ██ ██ ── ██ ── ██ ── ██ ── ██ ██ ██ ██ ── ── ██ ██ ██ ██ ██ ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ██ ── ── ── ██ ── ██ ── ── ── ██ ── ██ ── ██ ── ██ ── ██ ── ── ── ── ── ── ── ── ── ██ ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ██ ██ ██ ██ ── ██ ── ── ── ██ ── ██ ── ── ── ██ ── ██ ██ ██ ██ ██ ── ██ ██ ██ ██ ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── \n";
		text += "── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ── ";
	}

	public virtual void Update()
	{
		// The state is copied once, so a branch that changes stateMenu still runs to its end this
		// frame and the new state takes effect on the next frame.
		easterEggMenuState state = stateMenu;

		if (state == easterEggMenuState.show)
		{
			// A nonzero result from anim is treated as the fade being finished; until then the
			// state stays on show.
			if (blueBackground.anim("show_background", typeAnimGui.fadeShow, 0.8f) != 0)
			{
				stateMenu = easterEggMenuState.boot;
			}
		}
		else if (state == easterEggMenuState.boot)
		{
			// Toggles the cursor once more than half a second has passed since the last toggle;
			// because blinkUnderscore starts at zero, the first toggle comes on the first boot
			// frame after 0.5 s of game time.
			if (!(blinkUnderscore + 0.5f >= Time.time))
			{
				if (underscore == string.Empty)
				{
					underscore = "_";
				}
				else
				{
					underscore = string.Empty;
				}

				blinkUnderscore = Time.time;
			}

			// Escape clears the cursor before leaving; because the rest of this branch still runs
			// this frame, the setText below writes the text without it.
			if (Input.GetKey(KeyCode.Escape))
			{
				underscore = string.Empty;
				stateMenu = easterEggMenuState.returnMenu;
			}

			// Holding one finger switches to fast typing; any other touch count, including zero,
			// restores the normal pace.
			if (Input.touchCount == 1)
			{
				speedScroll = true;

				// A touch that begins within 0.5 s of the previous one counts as a double tap and
				// exits; otherwise its start time is saved so the next tap can be measured against
				// it.
				if (!((Time.time - firstTapTime) > 0.5f) && Input.touches[0].phase == TouchPhase.Began)
				{
					firstTapTime = 0;
					underscore = string.Empty;
					stateMenu = easterEggMenuState.returnMenu;
				}
				else if (Input.touches[0].phase == TouchPhase.Began)
				{
					firstTapTime = Time.time;
				}
			}
			else
			{
				speedScroll = false;
			}

			// This parses as (speedScroll and 2.5 ms elapsed) or (random delay elapsed). A held
			// touch advances after 2.5 ms; otherwise the delay is drawn anew each frame between 5
			// and 50 ms. At most one chunk is added per frame, so the frame rate also caps the
			// speed.
			if (speedScroll && ((lastUpdate + 0.0025f) < Time.time) || !(((lastUpdate + UnityEngine.Random.Range(0.005f, 0.05f)) >= Time.time)))
			{
				// Moves five characters per step; for example, 12 remaining characters become 7,
				// then 2, and the else branch adds the final 2.
				if (text.Length >= 5)
				{
					textShow += text.Substring(0, 5);
					text = text.Substring(5);
				}
				else
				{
					underscore = string.Empty;

					// endWait doubles as a flag: the first pass appends the leftover characters
					// and stamps the time, and later passes only wait for three seconds to go by
					// before leaving.
					if (endWait == 0)
					{
						textShow += text;
						endWait = Time.time;
					}
					else
					{
						if ((endWait + 3) < Time.time)
						{
							stateMenu = easterEggMenuState.returnMenu;
						}
					}
				}

				lastUpdate = Time.time;
			}

			bootText.setText(textShow + underscore);
		}
		else if (state == easterEggMenuState.returnMenu)
		{
			// Both fades are called every frame because multiplication does not short-circuit; the
			// product becomes nonzero only once both report nonzero.
			if (blueBackground.anim("hide_background", typeAnimGui.fadeHide, 1) * bootText.anim("hide_menu", typeAnimGui.fadeHide, 0.6f) != 0)
			{
				changeMenu(menuType.MainMenu);
			}
		}
	}

	/// <summary>
	/// Releases the two widgets created in Start, then asks Menus to switch to the given menu;
	/// Update calls it once the exit fade completes.
	/// </summary>
	public virtual void changeMenu(menuType menu)
	{
		// The result of each widget's destroy() is passed to Object.Destroy, so both widgets are
		// removed before setMenu hands over.
		UnityEngine.Object.Destroy(blueBackground.destroy());
		UnityEngine.Object.Destroy(bootText.destroy());

		menus.setMenu(menu);
	}
}
