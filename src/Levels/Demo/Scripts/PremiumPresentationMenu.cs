/*
 * Plays a timed presentation after the free levels end: two congratulation lines appear and fade,
 * then three slides follow, each pairing a caption with two images shown one after another, and
 * the menu then switches to the level purchase screen. Update advances one state per completed
 * step, relying on anim calls that return nonzero when done. The Escape key or a double tap skips
 * ahead by fading in a mask before the same switch. changeMenu tears down every created element
 * before handing control to Menus.
 */
using UnityEngine;

public enum PremiumPresentationMenuState{
	showCongratulation,
	waitCongratulation,
	hideCongratulation,
	switchToSlide1Image1,
	switchToSlide1Image2,
	switchToSlide2Image1,
	switchToSlide2Image2,
	switchToSlide3Image1,
	switchToSlide3Image2,
	goToBuy,
	goToBuyForce
}

[System.Serializable]
public class PremiumPresentationMenu : MonoBehaviour {

	private Menus menus;
	/// <summary>
	/// Current step of the presentation; Update reads and advances it each frame, and input can
	/// jump it straight to goToBuyForce.
	/// </summary>
	private PremiumPresentationMenuState stateMenu;

	private Text   cubotFreemiumText;
	private Text   cubotPremiumText;
	
	// slide 1
	private Text		slide1Text;
	private GuiSprite 	slide1Image1;
	private GuiSprite 	slide1Image2;
	
	// slide 2
	private Text		slide2Text;
	private GuiSprite 	slide2Image1;
	private GuiSprite 	slide2Image2;
	
	// slide 3
	private Text		slide3Text;
	private GuiSprite 	slide3Image1;
	private GuiSprite 	slide3Image2;
		
	/// <summary>
	/// Faded in only by the skip path before switching menus.
	/// </summary>
	private Background maskBackground;

	/// <summary>
	/// Time of the last single-finger touch start, used to detect a second touch within half a
	/// second.
	/// </summary>
	protected float firstTapTime = 0f;

	public virtual void Start () {

		menus = (Menus)gameObject.GetComponent("Menus");
		
		stateMenu = PremiumPresentationMenuState.showCongratulation;
	
		maskBackground = (Background)gameObject.AddComponent("Background");
		// All elements start hidden; the states in Update reveal them in order.
		maskBackground.init("Textures/Interface/white_background", 1000).hide();

		cubotFreemiumText = (Text)gameObject.AddComponent("Text");
		cubotFreemiumText.init(new Vector3(0.5f,0.55f,10.1f), "It's the end of Cubot Freemium,", Color.black, Screen.height/14).hide();

		cubotPremiumText = (Text)gameObject.AddComponent("Text");
		cubotPremiumText.init(new Vector3(0.5f,0.45f,10.1f), "upgrade to Cubot Premium to unlock ...", Color.black, Screen.height/14).hide();
		
		//  =================================================================================================
		//										SLIDE 1	
		//  =================================================================================================
		slide1Text = (Text)gameObject.AddComponent("Text");
		slide1Text.init(new Vector3(0.5f,0.125f,10.1f), "48 new Levels for Several Hours of Playing", new Color32(47,164,231,255), Screen.height/14).hide();

		slide1Image1 = (GuiSprite)gameObject.AddComponent("GuiSprite");
		// Each image rect is centred on its position: width is two thirds of the screen width and
		// height is 60 percent of that, so on a 900-pixel-wide screen it is 600 by 360 with its
		// corner at (-300,-180).
		slide1Image1.init(new Vector3(0.5f,0.6f,0), "Textures/PremiumPresentation/slide_1_image_1", new Rect(-Screen.width/3,-(Screen.width/3)*6/10,(Screen.width/1.5f),(Screen.width/1.5f)*6/10)).hide();

		slide1Image2 = (GuiSprite)gameObject.AddComponent("GuiSprite");
		slide1Image2.init(new Vector3(0.5f,0.6f,0), "Textures/PremiumPresentation/slide_1_image_2", new Rect(-Screen.width/3,-(Screen.width/3)*6/10,(Screen.width/1.5f),(Screen.width/1.5f)*6/10)).hide();

		//  =================================================================================================
		//										SLIDE 2
		//  =================================================================================================
		slide2Text = (Text)gameObject.AddComponent("Text");
		slide2Text.init(new Vector3(0.5f,0.125f,10.1f), "Green and Purple Cubes with new Power", new Color32(47,164,231,255), Screen.height/14).hide();
		
		slide2Image1 = (GuiSprite)gameObject.AddComponent("GuiSprite");
		slide2Image1.init(new Vector3(0.5f,0.6f,0), "Textures/PremiumPresentation/slide_2_image_1", new Rect(-Screen.width/3,-(Screen.width/3)*6/10,(Screen.width/1.5f),(Screen.width/1.5f)*6/10)).hide();
		
		slide2Image2 = (GuiSprite)gameObject.AddComponent("GuiSprite");
		// This image sits slightly higher than the others, at 0.625 of the screen height instead
		// of 0.6.
		slide2Image2.init(new Vector3(0.5f,0.625f,0), "Textures/PremiumPresentation/slide_2_image_2", new Rect(-Screen.width/3,-(Screen.width/3)*6/10,(Screen.width/1.5f),(Screen.width/1.5f)*6/10)).hide();

		//  =================================================================================================
		//										SLIDE 3
		//  =================================================================================================
		slide3Text = (Text)gameObject.AddComponent("Text");
		slide3Text.init(new Vector3(0.5f,0.125f,10.1f), "Button, Elevator, Color Swapper, Teleporter, ...", new Color32(47,164,231,255), Screen.height/14).hide();
		
		slide3Image1 = (GuiSprite)gameObject.AddComponent("GuiSprite");
		slide3Image1.init(new Vector3(0.5f,0.6f,0), "Textures/PremiumPresentation/slide_3_image_1", new Rect(-Screen.width/3,-(Screen.width/3)*6/10,(Screen.width/1.5f),(Screen.width/1.5f)*6/10)).hide();
		
		slide3Image2 = (GuiSprite)gameObject.AddComponent("GuiSprite");
		slide3Image2.init(new Vector3(0.5f,0.6f,0), "Textures/PremiumPresentation/slide_3_image_2", new Rect(-Screen.width/3,-(Screen.width/3)*6/10,(Screen.width/1.5f),(Screen.width/1.5f)*6/10)).hide();


	}

	public virtual void Update() {
		// Escape held on any frame forces the skip; goToBuyForce is never left except through
		// changeMenu.
		if(Input.GetKey(KeyCode.Escape)) stateMenu = PremiumPresentationMenuState.goToBuyForce;
		
		// ----------------------------------------------------------------
		/* 							DOUBLE CLICK 						*/
		if(Input.touchCount == 1) {
			// A Began touch within 0.5 s of the previous one counts as a double tap: touches at
			// 3.0 s and 3.4 s give 0.4, which forces the skip and resets the timer; a touch at 3.6
			// s would instead become the new first tap.
			if(Time.time-firstTapTime <= 0.5f && Input.touches[0].phase == TouchPhase.Began) {
				firstTapTime = 0;
				stateMenu = PremiumPresentationMenuState.goToBuyForce;
			}
			else if(Input.touches[0].phase == TouchPhase.Began) {
				firstTapTime = Time.time;
			}
		}
		// ----------------------------------------------------------------
		
		
		switch (stateMenu) {
			case PremiumPresentationMenuState.showCongratulation:
				// && short-circuits, so the 0.5 s wait only starts once the slide-in has finished;
				// the two calls run in sequence, not together.
				if (cubotFreemiumText.anim("show_congratulation", typeAnimGui.slideVerticalShow, 0.5f) != 0 && 
					cubotFreemiumText.anim("wait_congratulation", typeAnimGui.wait, 0.5f) != 0)
					stateMenu = PremiumPresentationMenuState.waitCongratulation;
				break;
			case PremiumPresentationMenuState.waitCongratulation:
				
				if (cubotPremiumText.anim("show_congratulation", typeAnimGui.slideInvertVerticalShow, 0.5f) != 0 && 
					cubotPremiumText.anim("wait_congratulation", typeAnimGui.wait, 3f) != 0)		
					stateMenu = PremiumPresentationMenuState.hideCongratulation;
					
				break;
			case PremiumPresentationMenuState.hideCongratulation:
				// Within each product both animations are called every frame and run at once; the
				// && keeps slide 1 from appearing until both congratulation lines have faded out.
				if (cubotFreemiumText.anim("hide_congratulation", typeAnimGui.fadeHide, 0.5f) * 
					cubotPremiumText.anim("hide_congratulation", typeAnimGui.fadeHide, 0.5f) != 0 && 
					
					slide1Text.anim("show_Slide1Image1", typeAnimGui.slideInvertVerticalShow, 1) * 
					slide1Image1.anim("show_Slide1Image1", typeAnimGui.fadeShow, 1.5f) != 0
					)	
					stateMenu = PremiumPresentationMenuState.switchToSlide1Image1;
				break;
			case PremiumPresentationMenuState.switchToSlide1Image1:
				// Holds the first slide-1 image for 2.5 s before the crossfade.
				if (slide1Image1.anim("wait_switchToSlide1Image1", typeAnimGui.wait, 2.5f) != 0)
					stateMenu = PremiumPresentationMenuState.switchToSlide1Image2;
				break;
			case PremiumPresentationMenuState.switchToSlide1Image2:
				// Crossfade: the first image fades out over 1 s while the second fades in over 1.5
				// s, then the second is held for 2 s.
				if (slide1Image1.anim("switchToSlide1Image2", typeAnimGui.fadeHide, 1) *
					slide1Image2.anim("switchToSlide1Image2", typeAnimGui.fadeShow, 1.5f) != 0 &&
					
					slide1Image2.anim("wait_switchToSlide1Image2", typeAnimGui.wait, 2) != 0
				) 
					stateMenu = PremiumPresentationMenuState.switchToSlide2Image1;
				break;
			case PremiumPresentationMenuState.switchToSlide2Image1:
				// Caption and image of slide 1 leave while slide 2's caption and first image
				// enter, all four in parallel; the hold on the new image starts only after all
				// four finish.
				if (slide1Text.anim("switchToSlide2Image1", typeAnimGui.slideInvertVerticalHide, 0.5f) *
					slide1Image2.anim("switchToSlide2Image1", typeAnimGui.fadeHide, 1) *
					
					slide2Text.anim("switchToSlide1Image1", typeAnimGui.slideInvertVerticalShow, 1) *
					slide2Image1.anim("switchToSlide1Image1", typeAnimGui.fadeShow, 1.5f) != 0 &&
					
					slide2Image1.anim("wait_switchToSlide2Image1", typeAnimGui.wait, 2) != 0
				) 
					stateMenu = PremiumPresentationMenuState.switchToSlide2Image2;
				break;
			case PremiumPresentationMenuState.switchToSlide2Image2:
				if (slide2Image1.anim("switchToSlide2Image2", typeAnimGui.fadeHide, 1) *
					slide2Image2.anim("switchToSlide2Image2", typeAnimGui.fadeShow, 1.5f) != 0 &&
					
					slide2Image2.anim("wait_switchToSlide2Image2", typeAnimGui.wait, 2) != 0
				) 
					stateMenu = PremiumPresentationMenuState.switchToSlide3Image1;
				break;
			case PremiumPresentationMenuState.switchToSlide3Image1:
				// Same hand-over as between slides 1 and 2, here from slide 2 to slide 3.
				if (slide2Text.anim("switchToSlide2Image1", typeAnimGui.slideInvertVerticalHide, 0.5f) *
					slide2Image2.anim("switchToSlide2Image1", typeAnimGui.fadeHide, 1) *
					
					slide3Text.anim("switchToSlide1Image1", typeAnimGui.slideInvertVerticalShow, 1) *
					slide3Image1.anim("switchToSlide1Image1", typeAnimGui.fadeShow, 1.5f) != 0 &&
					
					slide3Image1.anim("wait_switchToSlide2Image1", typeAnimGui.wait, 2) != 0
				) 
					stateMenu = PremiumPresentationMenuState.switchToSlide3Image2;
				break;
			case PremiumPresentationMenuState.switchToSlide3Image2:
				if (slide3Image1.anim("switchToSlide2Image2", typeAnimGui.fadeHide, 1) *
					slide3Image2.anim("switchToSlide2Image2", typeAnimGui.fadeShow, 1.5f) != 0 &&
					
					slide3Image2.anim("wait_switchToSlide2Image2", typeAnimGui.wait, 2) != 0
				) 
					stateMenu = PremiumPresentationMenuState.goToBuy;
				break;
			case PremiumPresentationMenuState.goToBuy:
				// After the last image, slide 3 slides and fades out before the purchase menu
				// opens, with no mask.
				if (slide3Text.anim("switchToSlide2Image1", typeAnimGui.slideInvertVerticalHide, 0.5f) *
					slide3Image2.anim("switchToSlide2Image1", typeAnimGui.fadeHide, 1) != 0) {
					changeMenu(menuType.BuyLevelsMenu);
				}	
				break;
			case PremiumPresentationMenuState.goToBuyForce:
				// The skip path fades the mask in over 0.5 s, whatever step was running, then
				// switches menus.
				if (maskBackground.anim("show_mask", typeAnimGui.fadeShow, 0.5f) != 0) {
					changeMenu(menuType.BuyLevelsMenu);
				}	
				break;
		}
	}
	
	/// <summary>
	/// Destroys every text, sprite and the mask, passing each element's destroy() result to
	/// Object.Destroy, then asks Menus to show the requested menu; Start must have run first, since
	/// every field used here is set there.
	/// </summary>
	public virtual void changeMenu(menuType menu) {
		Object.Destroy(cubotFreemiumText.destroy());
		Object.Destroy(cubotPremiumText.destroy());
		
		Object.Destroy(slide1Text.destroy());
		Object.Destroy(slide1Image1.destroy());
		Object.Destroy(slide1Image2.destroy());
		
		Object.Destroy(slide2Text.destroy());
		Object.Destroy(slide2Image1.destroy());
		Object.Destroy(slide2Image2.destroy());
		
		Object.Destroy(slide3Text.destroy());
		Object.Destroy(slide3Image1.destroy());
		Object.Destroy(slide3Image2.destroy());
		
		Object.Destroy(maskBackground.destroy());
		
		menus.setMenu(menu);
	}
}
