/*
 * Plays a short quote cinematic: Awake fills a table of ten quotes, and Start uses the row chosen
 * by quoteNumber to build a quote text, an attribution text and an image, all created hidden.
 * Update then moves the three elements together through a fade-in, a five-unit wait and a fade-out
 * before handing startLevel to the levels manager. Start depends on Awake having filled the table,
 * which Unity guarantees by running Awake first.
 */
using UnityEngine;

/// <summary>
/// Stages in the order Update walks through them; nothing leaves finish once it is reached.
/// </summary>
public enum quotesCinematicState{
	showTitle,
	waitTitle,
	hideTitle,
	finish
}

[System.Serializable]
public class QuotesCinematic : MonoBehaviour
{
    /// <summary>
    /// Row index into the quote table, read in Start, so it must lie in 0 to 9 or the array access
    /// throws IndexOutOfRangeException.
    /// </summary>
    public int quoteNumber;

    /// <summary>
    /// Level handed to the levels manager when the cinematic ends.
    /// </summary>
    public int startLevel;

    quotesCinematicState state;

    Text titleText;
    Text subtitleText;
    GuiSprite imgQuote;

    /// <summary>
    /// Each row holds the quote text, the attribution and the resource path of its image, in that
    /// order.
    /// </summary>
    string[,] quotesArray;

    public virtual void Awake()
    {
        quotesArray = new string[10, 3];

        quotesArray[0, 0] = "Our whole life is solving puzzles";
        quotesArray[0, 1] = "_Erno_Rubik";
        quotesArray[0, 2] = "Textures/Quotes/1";

        quotesArray[1, 0] = "The art of simplicity is a puzzle of complexity";
        quotesArray[1, 1] = "_Douglas_Horton";
        quotesArray[1, 2] = "Textures/Quotes/2";

        quotesArray[2, 0] = "Solving big problems is easier\nthan solving little problems";
        quotesArray[2, 1] = "_Sergey_Brin";
        quotesArray[2, 2] = "Textures/Quotes/3";

        quotesArray[3, 0] = "We cannot solve our problems with the\nsame thinking we used when we created them";
        quotesArray[3, 1] = "_Albert_Einstein";
        quotesArray[3, 2] = "Textures/Quotes/4";

        quotesArray[4, 0] = "People are good at intuition, living our lives.\nWhat are computers good at? Memory";
        quotesArray[4, 1] = "_Eric_Schmidt";
        quotesArray[4, 2] = "Textures/Quotes/5";

        quotesArray[5, 0] = "Who in the world am I?\nAh, that's the great puzzle";
        quotesArray[5, 1] = "_Lewis_Carroll";
        quotesArray[5, 2] = "Textures/Quotes/6";

        quotesArray[6, 0] = "The answer to the great question... of life,\nthe universe and everything... is... 42";
        quotesArray[6, 1] = "_Douglas_Adams";
        quotesArray[6, 2] = "Textures/Quotes/7";

        quotesArray[7, 0] = "I did not plan to make the cube";
        quotesArray[7, 1] = "_Erno_Rubik";
        quotesArray[7, 2] = "Textures/Quotes/8";

        quotesArray[8, 0] = "Expect problems and eat them for breakfast";
        quotesArray[8, 1] = "_Alfred_Armand_Montapert";
        quotesArray[8, 2] = "Textures/Quotes/9";

        quotesArray[9, 0] = "Intellectuals solve problems,\ngeniuses prevent them";
        quotesArray[9, 1] = "_Albert_Einstein";
        quotesArray[9, 2] = "Textures/Quotes/10";
    }

    public virtual void Start()
    {
        state = quotesCinematicState.showTitle;
        //Title TEXT
        titleText = (Text)gameObject.AddComponent("Text");
        // The quote is wrapped in literal double quotes, and the font size uses integer division,
        // so a 1080-pixel-high screen gives 1080 / 16 = 67.
        titleText.init(new Vector3(0.5f, 0.25f,0.1f), "\u0022" + quotesArray[quoteNumber, 0] + "\u0022", Color.black, Screen.height / 16).setAnchor(TextAnchor.LowerCenter).hide();
        subtitleText = (Text)gameObject.AddComponent("Text");
        subtitleText.init(new Vector3(0.9f, 0.175f,0.1f), quotesArray[quoteNumber, 1], Color.black, Screen.height / 12).setAnchor(TextAnchor.MiddleRight).hide();
        imgQuote = (GuiSprite)gameObject.AddComponent("GuiSprite");
        // The integer offset of minus one seventh of the width and the float size of width / 3.5
        // centre the square on its anchor; a 1400-pixel-wide screen gives offset -200 and size
        // 400.
        imgQuote.init(new Vector3(0.5f, 0.675f, 0), quotesArray[quoteNumber, 2], new Rect(-Screen.width / 7, -Screen.width / 7, Screen.width / 3.5f, Screen.width / 3.5f)).hide();

    }

    // Update is called once per frame
    public virtual void Update()
    {
        switch (state)
        {
            case quotesCinematicState.showTitle:
                // Multiplying the three results calls anim on every element each frame, unlike &&
                // which would stop at the first zero, and the product is nonzero only when all
                // three return nonzero in the same frame.
                if (titleText.anim("show_title", typeAnimGui.fadeShow, 0.5f)*subtitleText.anim("show_title", typeAnimGui.fadeShow, 0.5f)*imgQuote.anim("show_title", typeAnimGui.fadeShow, 0.5f) != 0)
                    state = quotesCinematicState.waitTitle;
                break;

            case quotesCinematicState.waitTitle:
                // The same product rule keeps the three elements in step through the wait.
                if (titleText.anim("wait_title", typeAnimGui.wait, 5)*subtitleText.anim("wait_title", typeAnimGui.wait, 5)*imgQuote.anim("wait_title", typeAnimGui.wait, 5) != 0)
                    state = quotesCinematicState.hideTitle;
                break;

            case quotesCinematicState.hideTitle:
                if (titleText.anim("hide_title", typeAnimGui.fadeHide, 0.5f)*subtitleText.anim("hide_title", typeAnimGui.fadeHide, 0.5f)*imgQuote.anim("hide_title", typeAnimGui.fadeHide, 0.5f) != 0)
                    state = quotesCinematicState.finish;
                break;
            case quotesCinematicState.finish:
                Finish();
                break;
        }
    }

    public virtual void Finish()
    {
        // Starts the configured level through the default levels manager, using the no-cinematic
        // entry point.
        LevelsManager.DefaultLevelsManager().startLevelNoCinematic(startLevel);
    }
}
