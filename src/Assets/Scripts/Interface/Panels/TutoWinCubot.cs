/*
 * Shows a timed message panel about winning Cubots. A white background, a logo and two text lines
 * animate in together, stay for a wait, then animate out, after which every component is
 * destroyed. Start reads the Panels component directly, locks touches to this panel and builds the
 * four hidden elements. Update runs the states in order: show, wait, hide. Finish then calls
 * changePanel.
 */
using UnityEngine;

public enum tutoWinCubotState{
	show,
	wait,
	hide
}


#pragma warning disable 109

[System.Serializable]
public class TutoWinCubot : MonoBehaviour
{
	
	private Panels panels;
	private tutoWinCubotState statePanel;
	
	private Background whiteBackground;
	private GuiSprite winLogoCubot;
	private Text winSolutionText;
	private Text winSolutionInfo;

	public virtual void  Start ()
	{
		panels = (Panels) gameObject.GetComponent("Panels");	
		panels.setLockTouchToPanel(true);
		statePanel = tutoWinCubotState.show;
		
		whiteBackground = (Background) gameObject.AddComponent(typeof(Background));
		// The background is created hidden with the value 100, and the other elements sit at z
		// 100.1. The show state brings them all in.
		whiteBackground.init("Textures/Interface/white_background", 100).hide();
		
		winLogoCubot = (GuiSprite) gameObject.AddComponent(typeof(GuiSprite));
		winLogoCubot.init(new Vector3(0.5f, 0.6f, 100.1f), "Textures/Interface/cubot_plus_1", new Rect(-Screen.height/4, -Screen.height/4, Screen.height/2,Screen.height/2)).hide();
		
		winSolutionText = (Text) gameObject.AddComponent(typeof(Text));
		winSolutionText.init(new Vector3(0.5f, 0.225f, 100.1f), "Each finished level, you win 1 Cubot", Color.black, Screen.height/16).hide();
		
		winSolutionInfo = (Text) gameObject.AddComponent(typeof(Text));
		winSolutionInfo.init(new Vector3(0.5f, 0.15f, 100.1f), "(With 8 Cubot you can unlock a level where you are blocked)", Color.black, Screen.height/24).hide();
		
		
	}
	
	public virtual void  Update ()
	{
		switch(statePanel)
		{
		
		case tutoWinCubotState.show:
		// All four show animations must multiply to 1 before the wait begins, so this state holds
		// until every element's anim returns 1.
		if(
			whiteBackground.anim("show_winCubePanel", typeAnimGui.fadeShow, 0.8f)*
			winLogoCubot.anim("show_winCubePanel", typeAnimGui.fadeShow, 1)*
			winSolutionText.anim("show_winCubePanel", typeAnimGui.slideVerticalShow, 0.7f)*
			winSolutionInfo.anim("show_winCubePanel", typeAnimGui.slideVerticalShow, 0.6f)
			== 1) 
			statePanel = tutoWinCubotState.wait;
		break;
			
		case tutoWinCubotState.wait:
		// The wait is driven by the background sprite alone, with 5 as its value.
		if(whiteBackground.anim("wait_winCubePanel", typeAnimGui.wait, 5) ==1) 
			statePanel = tutoWinCubotState.hide;
		break;
			
		case tutoWinCubotState.hide:
		// Hiding follows the same rule: Finish runs once the product of the four results is 1.
		if(
			whiteBackground.anim("hide_winCubePanel", typeAnimGui.fadeHide, 0.8f)*
			winLogoCubot.anim("hide_winCubePanel", typeAnimGui.fadeHide, 0.6f)*
			winSolutionText.anim("hide_winCubePanel", typeAnimGui.slideVerticalHide, 0.7f)*
			winSolutionInfo.anim("hide_winCubePanel", typeAnimGui.slideVerticalHide, 0.6f)
			== 1) 
			Finish();
		break;
		
		}
		

	}

	
	public virtual void  Finish ()
	{				
		Destroy(whiteBackground.destroy());
		Destroy(winLogoCubot.destroy());
		Destroy(winSolutionText.destroy());
		Destroy(winSolutionInfo.destroy());
		panels.changePanel();
	}
	


	
}
