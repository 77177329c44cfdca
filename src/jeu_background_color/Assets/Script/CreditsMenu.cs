/*
 * Plays a credits screen. It fades in a background and a logo, types a credits string out one
 * character at a time behind a blinking underscore, then fades everything out and returns to the
 * main menu. Start builds the three GUI components and the text, and Update moves through the
 * three states in order. Holding a single touch speeds up typing, and Escape or a quick double tap
 * skips to the exit. changeMenu destroys the components this script added before handing control
 * to Menus.
 */
using UnityEngine;

/// <summary>
/// Update visits these in declaration order: show, then boot, then returnMenu.
/// </summary>
public enum creditsMenuState{
	show,
	boot,
	returnMenu
}

[System.Serializable]
public class CreditsMenu : MonoBehaviour {
	private Menus menus;
	private creditsMenuState stateMenu;
	private Background blueBackground;
	private GuiSprite logoSprite;
	
	private string text;
	private string textShow;
	private Text bootText;
	/// <summary>
	/// Time of the last character reveal, used to pace typing.
	/// </summary>
	private float lastUpdate;
	
	private string underscore;
	/// <summary>
	/// Time the cursor last toggled.
	/// </summary>
	private float blinkUnderscore;
	
	/// <summary>
	/// Zero means the text has not finished yet. Afterwards it holds the moment typing ended, which
	/// starts a 3 second pause.
	/// </summary>
	private float endWait;
	private bool speedScroll;
	
	/// <summary>
	/// Time of the last touch start, used to detect a second tap within 0.5 s.
	/// </summary>
	protected float firstTapTime;
	
	public void  Start (){
		menus = (Menus) gameObject.GetComponent("Menus");
		stateMenu = creditsMenuState.show;
		
		blueBackground = (Background) gameObject.AddComponent("Background");
		blueBackground.init("Textures/Interface/blue_background",0).hide();
		
		logoSprite = (GuiSprite) gameObject.AddComponent("GuiSprite");
		// Gives a square half the screen height on each side, offset by minus half its size around
		// the centre anchor.
		logoSprite.init(new Vector3(0.5f, 0.5f,0.1f),"Textures/Interface/logo_512_transparent",new Rect(-Screen.height/4,-Screen.height/4,Screen.height/2,Screen.height/2)).hide();
		
		bootText = (Text) gameObject.AddComponent("Text");
		// Font size is integer screen height over 20. For example, 1080 gives 54.
		bootText.init(new Vector3(0, 0,0.2f),string.Empty,Color.white,Screen.height/20).setPixelOffset(new Vector2(10,10)).setAnchor(TextAnchor.LowerLeft).setAlignment(TextAlignment.Left).show();
		
		textShow = string.Empty;
		underscore = string.Empty;
		lastUpdate = 0;
		blinkUnderscore = 0;
		endWait = 0;
		firstTapTime = 0;
		speedScroll = false;
		
		// Update consumes this string from the front, so the trailing blank lines scroll the text
		// further before the end pause.
		text = string.Empty;
		text+= GlobalVariables.appName+" "+GlobalVariables.appVersion+" \n";
		text+= "Copyright (C) 2013-2014, FENTAVIO GAMES \n";
		text+= " \n";
		text+= "A game by FENTAVIO GAMES \n";
		text+= "Powered by UNITY 3D \n";
		text+= " \n";
		text+= " \n";
		
		text+= "-- Musics -- \n";
		text+= "\"Wisps of Whorls\" Kevin MacLeod (incompetech.com) \n";
		text+= "--> Licensed under Creative Commons: By Attribution 3.0 \n";
		text+= "--> http://creativecommons.org/licenses/by/3.0/ \n";
		text+= "\"Daybreak\" Kevin MacLeod (incompetech.com) \n";
		text+= "--> Licensed under Creative Commons: By Attribution 3.0 \n";
		text+= "--> http://creativecommons.org/licenses/by/3.0/ \n";
		text+= " \n";
		text+= " \n";
		
		text+= "-- Sounds -- \n";
		text+= "SoundMakerSample \n";
		text+= "--> Licensed under Creative Commons: Public Domain Dedication 1.0 \n";
		text+= "--> http://creativecommons.org/publicdomain/zero/1.0/ \n";
		text+= " \n";
		text+= " \n";
		
		text+= "-- Development, Graphics, Level Design & bit of Sound -- \n";
		text+= "Jordan Sample \n";
		text+= " \n";
		text+= " \n";
		
		text+= "-- Special Thanks To Beta Tester -- \n";
		text+= "Alex A.               Blake B.         Casey C. \n";
		text+= "Dana D.           Eli E.           Finley F. \n";
		text+= "Gray G.              Harper H.           Indy I. \n";
		text+= "Jamie J.       Kai K.                 Lee L. \n";
		text+= "Morgan M.                 Noel N.                     Oakley O. \n";
		text+= "Parker P.             Quinn Q.                  Reese R. \n";
		text+= "Sam S                 Taylor T.         Val V. \n";
		text+= "And all forgotten people ... \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		
		text+= "AND THANK YOU FOR PARTICIPATING \n";
		text+= "IN THIS BRAIN TEST :) \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
		text+= " \n";
	}
	
	public virtual void Update (){
		switch(stateMenu){
			case creditsMenuState.show:
				// The product is nonzero only when both anim calls return nonzero, so boot starts
				// once both fades report back.
				if(blueBackground.anim("show_background",typeAnimGui.fadeShow,0.8f) * logoSprite.anim("show_background",typeAnimGui.fadeShow,1f) != 0){
					stateMenu = creditsMenuState.boot;
				}
			break;
			
			case creditsMenuState.boot:
				// Toggles the cursor roughly every half second.
				if(blinkUnderscore + 0.5f < Time.time){
					if(underscore == string.Empty) underscore = "_";
					else underscore = string.Empty;
					blinkUnderscore = Time.time;
				}
				
				if(Input.GetKey(KeyCode.Escape)){
					underscore = string.Empty;
					stateMenu = creditsMenuState.returnMenu;
				}
				// Any touch count other than exactly one turns speed scrolling off.
				if(Input.touchCount == 1){
					speedScroll = true;
					if(Time.time - firstTapTime <= 0.5f && Input.touches[0].phase == TouchPhase.Began){
						firstTapTime = 0;
						underscore = string.Empty;
						stateMenu = creditsMenuState.returnMenu;
					}else if(Input.touches[0].phase == TouchPhase.Began) firstTapTime = Time.time;
				}else speedScroll = false;
				
				// Reveals at most one character per frame. The delay is 0.005 s while touching,
				// otherwise a random 0.015 to 0.15 s drawn anew each frame.
				if((speedScroll && lastUpdate + 0.005f < Time.time)||(lastUpdate + Random.Range(0.015f,0.15f) < Time.time)){
					if(text.Length > 0){
						textShow += text.Substring(0,1);
						text = text.Substring(1);
					}else if(endWait == 0){
						endWait = Time.time;
					}else if(endWait + 3 < Time.time){
						underscore = string.Empty;
						stateMenu = creditsMenuState.returnMenu;
					}
					lastUpdate = Time.time;
				}
				// Rebuilt every frame, so the cursor shows or hides at once.
				bootText.setText(textShow+underscore);
				
			
			break;
			
			case creditsMenuState.returnMenu:
				// The menu only changes when all three hide fades return nonzero at the same time.
				if(	blueBackground.anim("hide_background",typeAnimGui.fadeHide,1f) *
					logoSprite.anim("hide_background",typeAnimGui.fadeHide,0.8f) *
					bootText.anim("hide_menu",typeAnimGui.fadeHide,0.6f) != 0){
					changeMenu(menuType.MainMenu);
				}
			break;
			
		}
		
	}
	
	/// <summary>
	/// Removes the three components added in Start, then asks Menus to show the requested menu.
	/// </summary>
	public virtual void  changeMenu (menuType menu){
		Destroy(blueBackground.destroy());
		Destroy(logoSprite.destroy());
		Destroy(bootText.destroy());
		
		menus.setMenu(menu);
	}
}
