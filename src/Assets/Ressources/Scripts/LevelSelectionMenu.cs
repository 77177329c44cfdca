/*
 * Shows the levels of the currently open episode as a two-column grid of tiles and reacts to the
 * player's choice. Each level gets four widgets that share one index across parallel arrays: a
 * thumbnail, a completion-status overlay, a name and an episode caption. Update moves through
 * show, wait, then play or returnEpisodeSelect. Tapping a level hides the menu and starts that
 * level through LevelsManager. Back or Escape hides the menu and goes to the episode selection
 * menu.
 */
using System;
using UnityEngine;

public enum levelSelectionMenuState{
	show,
	wait,
	play,
	returnEpisodeSelect
}

[Serializable]
public class LevelSelectionMenu : MonoBehaviour {
    
    private Menus menus;
    private levelSelectionMenuState stateMenu;
    /// <summary>
    /// Set once in Start from LevelsManager's open episode, and used both for the title and for
    /// each tile's caption.
    /// </summary>
    private int episodeNum;
    /// <summary>
    /// Holds the level number reported by the tapped Level, not its index in levelsArray.
    /// </summary>
    private int levelSelected;

    /// <summary>
    /// All four widget arrays are sized and indexed to match this array.
    /// </summary>
    private Level[] levelsArray;

    private GuiSprite[] levelsImage;
    private GuiSprite[] levelsEtatImage;
    private Text[] levelsTitle;
    private Text[] levelsEpisodeTitle;

    private Text returnMenuButton;
    private Text titleText;


    public void Start(){
        menus = (Menus)this.gameObject.GetComponent("Menus");

        stateMenu = levelSelectionMenuState.show;

        episodeNum = LevelsManager.DefaultLevelsManager().getOpenEpisode();


        returnMenuButton = this.gameObject.AddComponent<Text>();
        returnMenuButton.init(new Vector3(0.5f, 0.1f, 0.1f), "Back", Color.black, Screen.height / 16).hide();
        titleText = this.gameObject.AddComponent<Text>();
        titleText.init(new Vector3(0.5f, 0.9f, 0.1f), "Episode "+episodeNum+" : "+LevelsManager.DefaultLevelsManager().getUnitName(episodeNum), Color.black, Screen.height/10).setFont("Fonts/latohairline").hide();

        levelsArray = LevelsManager.DefaultLevelsManager().getLevelsInGroup(episodeNum);
        levelsImage = new GuiSprite[levelsArray.Length];
        levelsEtatImage = new GuiSprite[levelsArray.Length];
        levelsTitle = new Text[levelsArray.Length];
        levelsEpisodeTitle = new Text[levelsArray.Length];

        // The grid has 2 columns. nbHeight only shifts the rows vertically; it does not limit how
        // many tiles are placed.
        int nbWidth = 2;
        int nbHeight = 4;
        float buttonWidth = Screen.width/10f;
        float buttonHeight = buttonWidth * 0.6f;
        float marginWidth = Screen.width/32f;
        int fontSize = Screen.width/32;
        int fontSize2 = Screen.width/64;

        
        for(int i=0; i<levelsArray.Length; i++){
            Level level = levelsArray[i];

            // Column i%2 minus 1 (integer nbWidth/2) gives -1 or 0. With Screen.width 1000,
            // buttonWidth is 100 and margin 31.25, so column 0 sits at x ≈ 0.384 and column 1 at x
            // ≈ 0.516, one margin apart around the centre.
            float xOffset = 0.5f + marginWidth*0.5f/Screen.width + (marginWidth + buttonWidth)*((i%(1.0f*nbWidth))-nbWidth/2)/Screen.width;
            // Row i/2 uses integer division and is offset by -2, so row 0 sits highest and each
            // later pair of levels moves down by one tile height plus one margin.
            float yOffset = 0.5f - marginWidth*0.5f/Screen.height - (marginWidth + buttonHeight)*((i/nbWidth)-nbHeight/2)/Screen.height;
                
            levelsImage[i] = this.gameObject.AddComponent<GuiSprite>();
            levelsImage[i].init(new Vector3(xOffset, yOffset, 0), "Textures/Levels/level_"+ level.getNum(), new Rect(0, -buttonHeight, buttonWidth, buttonHeight)).hide();

            levelsEtatImage[i] = this.gameObject.AddComponent<GuiSprite>();
            // The overlay texture is "empty" for an unfinished level, "finish" for a finished one
            // that is not best, and "best" otherwise.
            levelsEtatImage[i].init(new Vector3(xOffset, yOffset, 10), 
                "Textures/Levels/level_"+ ((!level.getIsFinish())?"empty" : ((!level.getIsBest())?"finish":"best")) 
                , new Rect(0, -buttonHeight, buttonWidth, buttonHeight)).hide();

            // Labels for the left column go left of the tile, right-aligned. Labels for the right
            // column start one tile width plus one margin to the right, left-aligned, so the text
            // sits on the outer side of the grid.
            float xTextOffset = (i%nbWidth==0) ? xOffset-marginWidth/Screen.width : xOffset + (buttonWidth + marginWidth)/Screen.width;
            float yTextOffset = yOffset;
                
            levelsTitle[i] = this.gameObject.AddComponent<Text>();
            levelsTitle[i].init(new Vector3(xTextOffset, yTextOffset, 0), level.getName(), new Color32(47, 164, 231, 255), fontSize)
                .setAlignment((i%nbWidth==0) ? TextAlignment.Right : TextAlignment.Left)
                .setAnchor((i%nbWidth==0) ? TextAnchor.UpperRight : TextAnchor.UpperLeft)
                .hide();
                
            float xTextEpisodeTitle = xTextOffset;
            // The episode caption is one tile height below the name and anchored at its lower
            // edge, unlike the name's upper anchor.
            float yTextEpisodeTitle = yTextOffset - (buttonHeight)/Screen.height;

            levelsEpisodeTitle[i] = this.gameObject.AddComponent<Text>();
            levelsEpisodeTitle[i].init(new Vector3(xTextEpisodeTitle, yTextEpisodeTitle, 0), "Episode "+ episodeNum, Color.black, fontSize2)
                .setAlignment((i%nbWidth==0) ? TextAlignment.Right : TextAlignment.Left)
                .setAnchor((i%nbWidth==0) ? TextAnchor.LowerRight : TextAnchor.LowerLeft)
                .hide();

        }
    }

    public void Update(){
        switch (stateMenu){
            case levelSelectionMenuState.show : 
                // showIcon returns 0 or 1 so that it can join the product of the anim results; the
                // state moves on only once everything has reported nonzero.
                if(returnMenuButton.anim("show_menu", typeAnimGui.slideVerticalShow, 0.5f) 
                    * titleText.anim("show_menu", typeAnimGui.slideInvertVerticalShow, 0.5f)
                    * showIcon() != 0)
                    stateMenu = levelSelectionMenuState.wait;
                break;
            case levelSelectionMenuState.wait :
                if(Input.GetKey(KeyCode.Escape))
                    stateMenu = levelSelectionMenuState.returnEpisodeSelect;
                
                if(Input.touchCount==1){
                    if(returnMenuButton.hitTest(Input.touches[0].position)){
                        returnMenuButton.pressDown();
                        
                        if(Input.touches[0].phase==TouchPhase.Ended){
                            stateMenu = levelSelectionMenuState.returnEpisodeSelect;
                        }
                    }

                    for(int i=0; i<levelsArray.Length; i++){
                        // Touching any of a tile's four widgets counts as touching that level. The
                        // thumbnail gets the plain pressDown call, and the other three get
                        // pressDown(false).
                        if(levelsImage[i].hitTest(Input.touches[0].position) || levelsEtatImage[i].hitTest(Input.touches[0].position)
                         || levelsTitle[i].hitTest(Input.touches[0].position) || levelsEpisodeTitle[i].hitTest(Input.touches[0].position)){
                            levelsImage[i].pressDown();
                            levelsEtatImage[i].pressDown(false);
                            levelsTitle[i].pressDown(false);
                            levelsEpisodeTitle[i].pressDown(false);

                            if(Input.touches[0].phase==TouchPhase.Ended){
                                levelSelected = levelsArray[i].getNum();
                                stateMenu = levelSelectionMenuState.play;
                            }
                        }
                    }
                }
                break;
            case levelSelectionMenuState.play :   
                // startLevel is called once the title, the back button and every tile have
                // finished their hide animation.
                if(returnMenuButton.anim("hide_menu", typeAnimGui.slideVerticalHide, 0.5f) 
                    * titleText.anim("hide_menu", typeAnimGui.slideInvertVerticalHide, 0.5f)
                    * hideIcon() != 0){
                    LevelsManager.DefaultLevelsManager().startLevel(levelSelected);
                }
                break;
            case levelSelectionMenuState.returnEpisodeSelect :  
                if(returnMenuButton.anim("hide_menu", typeAnimGui.slideVerticalHide, 0.5f) 
                    * titleText.anim("hide_menu", typeAnimGui.slideInvertVerticalHide, 0.5f)
                    * hideIcon() != 0){
                    changeMenu(menuType.EpisodeSelectionMenu);
                }
                break;
        }
    }
    
    /// <summary>
    /// Each tile's delay is 0.25 + 0.05*i, so the tiles are staggered (the fourth, i=3, uses 0.4).
    /// The method returns 1 only when all four animations of every tile are nonzero in the same
    /// frame, and with zero levels it returns 1 straight away. All tiles animate every call,
    /// whatever the results.
    /// </summary>
    public int showIcon(){
        int nbEnded = 0;
        for(int i=0; i<levelsArray.Length; i++){
            if(
                levelsImage[i].anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f*i) * 
                levelsEtatImage[i].anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f*i) * 
                levelsTitle[i].anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f*i) *
                levelsEpisodeTitle[i].anim("show_menu", typeAnimGui.slideHorizontalShow, 0.25f + 0.05f*i) != 0
            )
                nbEnded++;
        }
        return (nbEnded==levelsArray.Length) ? 1 : 0;
    }

    /// <summary>
    /// Mirrors showIcon, using the inverted horizontal hide with the same staggered delays.
    /// </summary>
    public int hideIcon(){
        int nbEnded = 0;
        for(int i=0; i<levelsArray.Length; i++){
            if(
                levelsImage[i].anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f*i) * 
                levelsEtatImage[i].anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f*i) * 
                levelsTitle[i].anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f*i) *
                levelsEpisodeTitle[i].anim("hide_menu", typeAnimGui.slideInvertHorizontalHide, 0.25f + 0.05f*i) != 0
            )
                nbEnded++;
        }
        return (nbEnded==levelsArray.Length) ? 1 : 0;
    }

    /// <summary>
    /// Destroys the shared widgets and every tile widget before switching menus, since all of them
    /// were added as components on this GameObject.
    /// </summary>
    public void changeMenu(menuType menu) {
        Destroy(returnMenuButton.destroy());
        Destroy(titleText.destroy());
        
        for(int i=0; i<levelsArray.Length; i++){
            Destroy(levelsImage[i].destroy());
            Destroy(levelsEtatImage[i].destroy());
            Destroy(levelsTitle[i].destroy());
            Destroy(levelsEpisodeTitle[i].destroy());
        }

        menus.setMenu(menu);
    }
}
