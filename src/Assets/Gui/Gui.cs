/*
 * Wraps a pair of legacy GUITexture and GUIText objects, built by init, as one widget whose
 * position, size, text and alpha change together. Setters write the live components at once and
 * also copy the value into the matching target field, so a transform step leaves a value where it
 * is unless translate, scale or toPixelOffset first set a new target. anim is meant to be called
 * repeatedly: it starts a timed step, recomputes alpha, position or size from the elapsed time on
 * each call, and returns 1 once the step ends or is stopped, 0 while it runs. breathe, pressDown,
 * pressUp and pressReset change the texture's localScale and the font size a little per call, and
 * pressDown schedules pressReset through Invoke so the widget shrinks back after the calls stop.
 */
using UnityEngine;
using System;

[Serializable]
public class Gui : MonoBehaviour
{
  /// <summary>
  /// Used only as the prefix of the two child object names, which end in "_texture" and "_text".
  /// </summary>
  protected string mName;
  protected GameObject mTextGameObject;
  protected GUIText mText;
  
  protected GameObject mTextureGameObject;
  protected GUITexture mTexture;
  
  /// <summary>
  /// Resting values of the widget. Transform and moveFadeBoth steps interpolate from these toward
  /// the mTo* fields and copy the targets in only when the step finishes.
  /// </summary>
  protected Vector3 mPosition;
  protected string mTextString;
  protected Color mTextColor;
  protected int mTextSize;
  protected Vector2 mPixelOffset;
  protected string mTexturePath;
  /// <summary>
  /// Holds the pixel rectangle given to the texture's pixelInset, not a scale factor.
  /// </summary>
  protected Rect mTextureSize;
  protected float mdepth;

  /// <summary>
  /// Targets for the transform and moveFadeBoth steps. Each flag below must be set by translate,
  /// scale or toPixelOffset for its part to animate, and anim clears all three whenever a step ends
  /// or is stopped.
  /// </summary>
  protected Vector3 mToPosition;
  protected Rect mToTextureSize;
  protected int mToTextSize;
  protected Vector2 mToPixelOffset;
  protected bool mTranslate;
  protected bool mScale;
  protected bool mPixelOffseted;

  /// <summary>
  /// State of the one running anim step. mTypeAnimGui is none when idle, mIdAnimGui keeps the id of
  /// the last step started even after it ends, and the finish time is the start plus the duration
  /// in Time.time seconds.
  /// </summary>
  protected typeAnimGui mTypeAnimGui;
  protected string mIdAnimGui;
  protected float mStartTimeAnimGui;
  protected float mFinishTimeAnimGui;
  protected float mDurationAnimGui;
  protected bool mLoopAnimGui;
  protected bool mStopAnimGui;
  
  /// <summary>
  /// Gates hitTest. hide and the hide-type steps clear it, while show, the show-type steps and
  /// fadeBlink set it.
  /// </summary>
  protected bool mTouchable;
  
  protected AudioSource mSound;
  /// <summary>
  /// Set when the click sound starts and cleared by pressReset only after the scale is back to
  /// zero, so a held press plays the sound once.
  /// </summary>
  protected bool mSoundPlay;

  /// <summary>
  /// Must run before any other member, because the rest dereference the objects created here. Like
  /// every setter, it returns this so calls can be chained.
  /// </summary>
  public virtual Gui init(string _name, Vector3 _position)
  {
    mName = _name;
    
    mPosition = _position;
    mToPosition = _position;
    
    // Scale starts at zero, so the texture's size comes from pixelInset as set by setScale.
    // breathe and pressDown grow this scale to enlarge the widget.
    mTextureGameObject = new GameObject(mName + "_texture");
    mTextureGameObject.transform.localPosition = mPosition;
    mTextureGameObject.transform.localScale = Vector3.zero;
    mTexture = (GUITexture)mTextureGameObject.AddComponent("GUITexture");
    
    mTextGameObject = new GameObject(mName + "_text");
    // The text object sits 0.1 ahead of the texture in z. Every place that moves the pair repeats
    // this Vector3.forward/10 offset, so the two positions must always be changed together.
    mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
    mTextGameObject.transform.localScale = Vector3.zero;
    mText = (GUIText)mTextGameObject.AddComponent("GUIText");
    // Loaded from a Resources folder path. setFont replaces it the same way.
    mText.font = (Font)Resources.Load("Fonts/latolight");
    mText.anchor = TextAnchor.MiddleCenter;
    mText.alignment = TextAlignment.Center;

    mTypeAnimGui=typeAnimGui.none;
    mLoopAnimGui=false;
    mStopAnimGui=false;
    mTouchable=true;

    mTextureSize = new Rect(0, 0, 0, 0);
    mToTextureSize = new Rect(0, 0, 0, 0);
    mTextSize = 0;
    mToTextSize = 0;
    mPixelOffset = new Vector2(0, 0);
    mToPixelOffset = new Vector2(0, 0);
    mTranslate = false;
    mScale = false;
    mPixelOffseted = false;

    // The AudioSource lives on the texture object, so destroy removes it along with that object.
    mSound = (AudioSource)mTextureGameObject.AddComponent(typeof(AudioSource));;
    mSoundPlay = false;
    breatheDirection = false;
    
    return this;
  }

  /// <summary>
  /// false means breathe is growing the widget and true means it is shrinking. init resets it to
  /// false.
  /// </summary>
  protected bool breatheDirection=false;

  public virtual bool getIsShow()
  {  
    // Visibility is judged by the texture's alpha alone. The text's alpha is not consulted.
    return mTexture.color.a==0 ? false : true;
  }
  public virtual Vector3 getPosition()
  {  
    return mPosition;
  }
  /// <summary>
  /// Moves both objects at once but leaves mToPosition alone. A running slide, transform or
  /// moveFadeBoth step rewrites the positions from mPosition on its next call.
  /// </summary>
  public virtual Gui setPosition(Vector3 _position)
  {
    mPosition = _position;
    mTextureGameObject.transform.localPosition = mPosition;
    mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
    return this;
  }

  /// <summary>
  /// Copies into the target fields too, so a transform step without a fresh scale() call keeps this
  /// size. breathe and the press methods derive the font size from the mTextSize set here.
  /// </summary>
  public virtual Gui setScale(Rect _textureSize , int _textSize )
  {  
    mTextSize = _textSize;
    mToTextSize = mTextSize;
    mTextureSize = _textureSize;
    mToTextureSize = mTextureSize;
    mText.fontSize = _textSize;
    mTexture.pixelInset = _textureSize;
    return this;
  }
  public virtual Gui setFont(string _font)
  {  
    mText.font = (Font)Resources.Load(_font);
    return this;
  }
  /// <summary>
  /// Also sets the target, so a transform step started without toPixelOffset leaves the offset
  /// unchanged.
  /// </summary>
  public virtual Gui setPixelOffset(Vector2 _pixelOffset)
  {
    mPixelOffset = _pixelOffset;
    mToPixelOffset = mPixelOffset;
    mText.pixelOffset = mPixelOffset;
    return this;
  }
  public virtual Gui setText(string _text)
  {
    mTextString = _text;
    mText.text = mTextString;
    return this;
  }
  /// <summary>
  /// Replaces the whole text color, alpha included, so the text alpha becomes whatever the given
  /// color carries. The texture's color is untouched.
  /// </summary>
  public virtual Gui setColor(Color _textColor)
  {
    mTextColor = _textColor;
    mText.color = mTextColor;
    return this;
  }
  public virtual Gui setAnchor(TextAnchor _anchor)
  {
    mText.anchor = _anchor;
    return this;
  }
  public virtual Gui setAlignment(TextAlignment _alignment)
  {
    mText.alignment = _alignment;
    return this;
  }
  /// <summary>
  /// Both objects must share the layer, or a camera filtering by layer would show one half of the
  /// widget without the other.
  /// </summary>
  public virtual Gui addToLayer(int _layer)
  { 
    mTextureGameObject.layer = _layer;
	mTextGameObject.layer = _layer;
    return this;
  }

  /// <summary>
  /// Destroys only the two child objects, not this component. Unity's Destroy takes effect at the
  /// end of the frame, so the objects remain usable until then.
  /// </summary>
  public virtual Gui destroy()
  {
    Destroy(mTextureGameObject);
    Destroy(mTextGameObject);
    return this;
  }

  public virtual Gui show()
  {
    // Color is a struct, so alpha is changed on a copy, and only assigning the copy back updates
    // the component.
    Color textureAux = mTexture.color;
    textureAux.a = 1;
    mTexture.color = textureAux;
    
    Color textAux = mText.color;
    // Integer division 100/100 gives exactly 1, just as 0/100 in hide gives 0.
    textAux.a = 100/100;
    mText.color = textAux;    
    
    mTouchable=true;
    return this;
  }
  public virtual Gui hide()
  {
    Color textureAux = mTexture.color;
    textureAux.a = 0;
    mTexture.color = textureAux;
	
    Color textAux = mText.color;
    textAux.a = 0/100;
    mText.color = textAux;
    
    mTouchable=false;
    return this;
  }
  /// <summary>
  /// Lets anim restart a step with an id it has already run. anim clears the flag again when that
  /// step ends, so loop must be called before each repeat.
  /// </summary>
  public virtual Gui loop()
  {
    mLoopAnimGui = true;
    return this;
  }
  /// <summary>
  /// While set, every anim call cancels the running step and returns 1 at once, until resetStopAnim
  /// clears the flag.
  /// </summary>
  public virtual Gui stopAnim()
  {  
    mStopAnimGui = true;
    return this;
  }
  public virtual Gui resetStopAnim()
  {  
    mStopAnimGui = false;
    return this;
  }

  /// <summary>
  /// Either half counts as a hit, but only while mTouchable is set. A widget hidden by hide or a
  /// hide-type step never reports a hit.
  /// </summary>
  public virtual bool hitTest(Vector3 _position)
  {
    if(mTouchable && (mTexture.HitTest(_position) || mText.HitTest(_position))  )
      return true;
    return false;
  }

  /// <summary>
  /// Called once per frame, it grows the scale toward 0.015 and then shrinks it to 0, flipping
  /// direction at each bound. With _speed 0.03 at 60 frames per second, each call adds 0.0005, so
  /// one half-cycle takes 30 calls, about half a second.
  /// </summary>
  public virtual Gui breathe(float _speed)
  {  
    if(breatheDirection){
      mTextureGameObject.transform.localScale -= new Vector3(_speed * Time.deltaTime, _speed * Time.deltaTime, _speed * Time.deltaTime);
      // Font size follows the scale. At the 0.015 cap the formula gives mTextSize*1.15, which is
      // why the clamp branch sets exactly that.
      mText.fontSize = (int)(mTextSize * (1 + mTextureGameObject.transform.localScale.x*10));

      // An overshoot below zero is clamped to zero and the direction flips, restoring the base
      // font size.
      if(mTextureGameObject.transform.localScale.x < 0){
        mTextureGameObject.transform.localScale = Vector3.zero;
        mText.fontSize = mTextSize ;
        breatheDirection = false;
      }
      // The text scale copies the texture scale after any clamping, so the two stay equal.
      mTextGameObject.transform.localScale = mTextureGameObject.transform.localScale;
    }
    else
    {
      mTextureGameObject.transform.localScale += new Vector3(_speed * Time.deltaTime, _speed * Time.deltaTime, _speed * Time.deltaTime);
      mText.fontSize = (int)(mTextSize * (1 + mTextureGameObject.transform.localScale.x*10));

      if(mTextureGameObject.transform.localScale.x>0.015f)
      {
        mTextureGameObject.transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
        mText.fontSize = (int)(mTextSize*1.15f);
        breatheDirection = true;
      }
      mTextGameObject.transform.localScale = mTextureGameObject.transform.localScale;
    }
    return this;
  }
  /// <summary>
  /// Same as pressDown(true), so the click sound plays when sound is enabled.
  /// </summary>
  public virtual Gui pressDown()
  {  
    pressDown(true);
    return this;
  }
  public virtual Gui pressDown(bool _sound)
  {  
    // Grows by 0.15 per second, so the 0.015 cap is reached after about 0.1 s of calls on
    // consecutive frames.
    mTextureGameObject.transform.localScale += new Vector3(0.15f * Time.deltaTime, 0.15f * Time.deltaTime, 0.15f * Time.deltaTime);
    mText.fontSize = (int)(mTextSize * (1 + mTextureGameObject.transform.localScale.x*10));

    if(mTextureGameObject.transform.localScale.x > 0.015f)
    {
      mTextureGameObject.transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
      mText.fontSize = (int)(mTextSize * 1.15f);
    }
    mTextGameObject.transform.localScale = mTextureGameObject.transform.localScale;
    // Each call pushes pressReset 0.1 s further out, so the shrink starts only once the calls
    // stop. Invoke finds the method by its name string, so renaming pressReset breaks this.
    CancelInvoke("pressReset");
    Invoke("pressReset", 0.1f);

    
    if(!mSoundPlay)
    {
      // Plays only if _sound is true and MusicManager.DefaultMusicManager().getActivateSound()
      // returns true. The clip is reloaded from Resources each time it plays.
      if(_sound && MusicManager.DefaultMusicManager().getActivateSound())
      {
        mSound.clip = Resources.Load("Sounds/Sound_Click") as AudioClip;
        mSound.volume = 0.5f;
        mSound.Play();
        mSoundPlay=true;
      }
    }
    return this;
  }
  /// <summary>
  /// Shrinks by 0.15 per second of frame time, clamps at zero and restores the base font size
  /// there.
  /// </summary>
  public virtual Gui pressUp()
  {  
    mTextureGameObject.transform.localScale -= new Vector3(0.15f * Time.deltaTime, 0.15f * Time.deltaTime, 0.15f * Time.deltaTime);
    mText.fontSize = (int)(mTextSize * (1 + mTextureGameObject.transform.localScale.x*10));
    
    if(mTextureGameObject.transform.localScale.x < 0)
    {
      mTextureGameObject.transform.localScale =  Vector3.zero;
      mText.fontSize = mTextSize ;
    }
    mTextGameObject.transform.localScale = mTextureGameObject.transform.localScale;
    return this;
  }
  /// <summary>
  /// Reschedules itself every 0.05 s, calling pressUp each time, until scale x is no longer
  /// positive; only then is mSoundPlay cleared. pressUp scales by the current frame's deltaTime,
  /// not by the 0.05 s interval.
  /// </summary>
  public virtual Gui pressReset()
  {  
    if(mTextureGameObject.transform.localScale.x > 0)
    {
      pressUp();
      Invoke("pressReset", 0.05f);
    }
    else
    mSoundPlay=false;
    return this;
  }
  /// <summary>
  /// Only records the target. Nothing moves until anim runs a transform or moveFadeBoth step.
  /// </summary>
  public virtual Gui translate(Vector3 _toPosition)
  {  
    mToPosition = _toPosition; 
    mTranslate = true;
    return this;
  }
  /// <summary>
  /// Only records the targets. The transform step reads them and, on finishing, makes them the new
  /// base size.
  /// </summary>
  public virtual Gui scale(Rect _toTextureSize , int _toTextSize )
  {  
    mToTextureSize = _toTextureSize;
    mToTextSize = _toTextSize;
    mScale = true;
    return this;
  }
  /// <summary>
  /// Only records the target. The transform step moves the text's pixelOffset toward it.
  /// </summary>
  public virtual Gui toPixelOffset(Vector2 _pixelOffset)
  {  
    mToPixelOffset = _pixelOffset;
    mPixelOffseted = true;
    return this;
  }

  //todas as animações ocorrerão ao mesmo tempo e no mesmo tempo, mais para melhorar a performance
  //teria que ser feito num processo global, onde todos os nodes fossem processados em todos os frames
  //mais execesso de node percorridos e o problema maior seria a mudança de prioriade quando uma animação
  //faz o update em um node que outra animação ja tinha processado

  //para fazer animação em paralelo bastar dar um stop nas outras is aceito um stop por tempo para o fim da animação.
  public virtual int anim(string _id, typeAnimGui _typeAnimGui, float _durationAnimGui)
  { 
    // When stopped, the step ends without touching alpha or position, which stay where the last
    // call left them, and the target flags and loop are cleared.
    if(mStopAnimGui){//para a mudança de state da navigation
      mLoopAnimGui=false;
      mTranslate = false;
      mScale = false;
      mPixelOffseted = false;
      mTypeAnimGui=typeAnimGui.none;
      return 1;
    }
    else
    {
      // With no step running, a new step starts only for an id different from the last one
      // started, or after loop(). Repeating the same id otherwise returns 1 at once, so a caller
      // polling anim every frame runs each id once. While a step runs, later calls' arguments are
      // ignored, even a different id or type.
      if(mTypeAnimGui==typeAnimGui.none){
       if(mIdAnimGui!=_id || mLoopAnimGui){
        mTypeAnimGui=_typeAnimGui;//tipo da animação atual
        mIdAnimGui=_id;
        mStartTimeAnimGui = Time.time; 
        mDurationAnimGui=_durationAnimGui;
        mFinishTimeAnimGui = mStartTimeAnimGui + mDurationAnimGui;
       }
       else
       {
        mLoopAnimGui=false;
        mTranslate = false;
        mScale = false;
        mPixelOffseted = false;
        mTypeAnimGui=typeAnimGui.none;
        return 1;
       }
      }
      
      // Fraction of the duration elapsed: with a duration of 2 and 0.5 s passed, it is 0.25. It
      // can exceed 1 on the last call because Time.time may pass the finish time. A zero duration
      // gives infinity or NaN here rather than an exception, and the step ends on that same call.
      float deltaT = (Time.time - mStartTimeAnimGui) / mDurationAnimGui;

      // Both curves are computed on every call whatever the type, passing the elapsed time, 0, 1
      // and the duration. Slides and transform use backBoth, and moveFadeBoth uses easeBoth.
      float backBoth = AnimationGui.backBoth(Time.time - mStartTimeAnimGui, 0.0f, 1.0f, mDurationAnimGui);
      float easeBoth = AnimationGui.easeBoth(Time.time - mStartTimeAnimGui, 0.0f, 1.0f, mDurationAnimGui);
              
      // Only counts down. The return value stays 0 until the finish time, which holds a caller's
      // sequence in place.
      if(mTypeAnimGui==typeAnimGui.wait){
        if(mFinishTimeAnimGui <= Time.time)
          mTypeAnimGui = typeAnimGui.none;
          //enquanto espera não somente pode agitar outros nodes e ficar atualizando o frame rate
      }
      else if(mTypeAnimGui==typeAnimGui.show)
      {
        // Nothing changes during the step. Both alphas jump to 1 and touch is enabled only at the
        // end.
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=true;
          
          Color textureAux = mTexture.color;
          textureAux.a = 1.0f;
          mTexture.color = textureAux;
          
          Color textAux = mText.color;
          textAux.a = 1;
          mText.color = textAux;
        }
      }  
      else if(mTypeAnimGui==typeAnimGui.hide)
      {
        // Mirror of show. Alphas drop to 0 and touch is disabled only when the time is up.
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=false;
          
          Color textureAux = mTexture.color;
          textureAux.a = 0.0f;
          mTexture.color = textureAux;
		  
		  Color textAux = mText.color;
		  textAux.a = 0;
		  mText.color = textAux;
        }
      }
      else if(mTypeAnimGui==typeAnimGui.fadeShow)
      {
        // Alpha rises linearly with deltaT. The finish block sets 1 exactly because the last
        // deltaT can be slightly above 1.
        float op = deltaT;

        Color textureAux = mTexture.color;
        textureAux.a = op;
        mTexture.color = textureAux;
        
        Color textAux = mText.color;
        textAux.a = op;
        mText.color = textAux;
        
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=true;
          
          Color completeTextureAux = mTexture.color;
          completeTextureAux.a = 1.0f;
          mTexture.color = completeTextureAux;
          
          Color completeTextAux = mText.color;
          completeTextAux.a = 1;
          mText.color = completeTextAux;
        }
      }
      else if(mTypeAnimGui==typeAnimGui.fadeHide)
      {
        // Alpha falls linearly as 1-deltaT, and the finish block pins it to 0.
        float op = 1-deltaT;

        Color textureAux = mTexture.color;
        textureAux.a = op;
        mTexture.color = textureAux;
        
        Color textAux = mText.color;
        textAux.a = op;
        mText.color = textAux;
        
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=false;
          
          Color textureAux2 = mTexture.color;
          textureAux2.a = 0.0f;
          mTexture.color = textureAux2;
		  
		  Color textAux2 = mText.color;
		  textAux2.a = 0;
		  mText.color = textAux2;
        }
      }
      else if(mTypeAnimGui==typeAnimGui.fadeBlink)
      { 
        //é possivel usar o -1.57( aonde o Mathf.Sin)primeiro fica menor que zero para começar
        //completamente visivel para 0 e depois fica maior que zero deixa de ver primeiro
        float op = (Mathf.Sin(deltaT * 6.28f - 1.57f) + 0.5f);
         
        // At deltaT 0 the sine term is about -1, so op is about -0.5. At 0.5 it is about 1.5, and
        // at 1 it is back near -0.5. The finish block leaves both alphas at 0.
        Color textureAux = mTexture.color;
        textureAux.a = op;
        mTexture.color = textureAux;
        
        Color textAux = mText.color;
        textAux.a = op;
        mText.color = textAux;
        
        // Set on every call and not cleared at the end, so the widget stays touchable after the
        // blink leaves it at alpha 0.
        mTouchable = true;
        
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          
          Color completeTextureAux = mTexture.color;
          completeTextureAux.a = 0.0f;
          mTexture.color = completeTextureAux;
          
          Color completeTextAux = mText.color;
          completeTextAux.a = 0.0f;
          mText.color = completeTextAux;
        }
      }      
      else if(mTypeAnimGui==typeAnimGui.slideVerticalShow){

      // Alpha follows backBoth while the pair is raised by (1-backBoth)/10 in y. At backBoth 0 the
      // offset is 0.1 and at 1 it is 0. The finish block puts both objects exactly at mPosition.
      float op = backBoth;
      
      Color textureAux = mTexture.color;
      textureAux.a = op;
      mTexture.color = textureAux;
      
      Color textAux = mText.color;
      textAux.a = op;
      mText.color = textAux;
      
      mTextureGameObject.transform.localPosition = mPosition + new Vector3(0, (1-backBoth) / 10, 0);
      mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10 + new Vector3(0, (1-backBoth) / 10, 0);
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=true;
          mTextureGameObject.transform.localPosition = mPosition;
          mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
          
          Color completeTextureAux = mTexture.color;
          completeTextureAux.a = 1;
          mTexture.color = completeTextureAux;
          
          Color completeTextAux = mText.color;
          completeTextAux.a = 1;
          mText.color = completeTextAux;
        }
      }
      else if(mTypeAnimGui==typeAnimGui.slideVerticalHide){

      // Alpha is 1-backBoth and the offset grows from 0 to 0.1 in y as backBoth goes from 0 to 1.
      // The finish block restores mPosition with alpha 0, so a later show starts from the base
      // spot.
      float op = 1-backBoth;
      
      Color textureAux = mTexture.color;
      textureAux.a = op;
      mTexture.color = textureAux;
      
      Color textAux = mText.color;
      textAux.a = op;
      mText.color = textAux;
      
      mTextureGameObject.transform.localPosition = mPosition + new Vector3(0, backBoth / 10, 0);
      mTextGameObject.transform.localPosition = mPosition + new Vector3(0, backBoth / 10, 0) + Vector3.forward/10;
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=false;
          mTextureGameObject.transform.localPosition = mPosition;
          mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
          
          Color completeTextureAux = mTexture.color;
          completeTextureAux.a = 0;
          mTexture.color = completeTextureAux;
          
          Color completeTextAux = mText.color;
          completeTextAux.a = 0;
          mText.color = completeTextAux;
        }
      }
      else if(mTypeAnimGui==typeAnimGui.slideHorizontalShow){

      // Same as the vertical show, but the 0.1 offset is on x.
      float op = backBoth;
      
      Color textureAux = mTexture.color;
      textureAux.a = op;
      mTexture.color = textureAux;
      
      Color textAux = mText.color;
      textAux.a = op;
      mText.color = textAux;
      
      mTextureGameObject.transform.localPosition = mPosition + new Vector3((1-backBoth) / 10, 0, 0);
      mTextGameObject.transform.localPosition = mPosition + new Vector3((1-backBoth) / 10, 0, 0) + Vector3.forward/10;
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=true;
          mTextureGameObject.transform.localPosition = mPosition;
          mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
          
          Color completeTextureAux = mTexture.color;
          completeTextureAux.a = 1;
          mTexture.color = completeTextureAux;
          
          Color completeTextAux = mText.color;
          completeTextAux.a = 1;
          mText.color = completeTextAux;
        }
      }
      else if(mTypeAnimGui==typeAnimGui.slideHorizontalHide){

      // Same as the vertical hide, but the offset grows on x.
      float op = 1-backBoth;
      
      Color textureAux = mTexture.color;
      textureAux.a = op;
      mTexture.color = textureAux;
      
      Color textAux = mText.color;
      textAux.a = op;
      mText.color = textAux;
      
      mTextureGameObject.transform.localPosition = mPosition + new Vector3(backBoth / 10, 0, 0);
      mTextGameObject.transform.localPosition = mPosition + new Vector3(backBoth / 10, 0, 0) + Vector3.forward/10;
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=false;
          mTextureGameObject.transform.localPosition = mPosition;
          mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
          
          Color completeTextureAux = mTexture.color;
          completeTextureAux.a = 0;
          mTexture.color = completeTextureAux;
          
          Color completeTextAux = mText.color;
          completeTextAux.a = 0;
          mText.color = completeTextAux;
        }
      }

      else if(mTypeAnimGui==typeAnimGui.slideInvertVerticalShow){

      // Same as slideVerticalShow, but the start offset is -0.1 in y instead of +0.1.
      float op = backBoth;
      
      Color textureAux = mTexture.color;
      textureAux.a = op;
      mTexture.color = textureAux;
      
      Color textAux = mText.color;
      textAux.a = op;
      mText.color = textAux;
      
      mTextureGameObject.transform.localPosition = mPosition + new Vector3(0, (backBoth-1) / 10, 0);
      mTextGameObject.transform.localPosition = mPosition + new Vector3(0, (backBoth-1) / 10, 0) + Vector3.forward/10;
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=true;
          mTextureGameObject.transform.localPosition = mPosition;
          mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
          
          Color completeTextureAux = mTexture.color;
          completeTextureAux.a = 1;
          mTexture.color = completeTextureAux;
          
          Color completeTextAux = mText.color;
          completeTextAux.a = 1;
          mText.color = completeTextAux;
        }
      }
      else if(mTypeAnimGui==typeAnimGui.slideInvertVerticalHide){

      // Same as slideVerticalHide, but the offset grows toward -0.1 in y.
      float op = 1-backBoth;
      
      Color textureAux = mTexture.color;
      textureAux.a = op;
      mTexture.color = textureAux;
      
      Color textAux = mText.color;
      textAux.a = op;
      mText.color = textAux;
      
      mTextureGameObject.transform.localPosition = mPosition + new Vector3(0, -backBoth / 10, 0);
      mTextGameObject.transform.localPosition = mPosition + new Vector3(0, -backBoth / 10, 0) + Vector3.forward/10;
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=false;
          mTextureGameObject.transform.localPosition = mPosition;
          mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
          
          Color completeTextureAux = mTexture.color;
          completeTextureAux.a = 0;
          mTexture.color = completeTextureAux;
          
          Color completeTextAux = mText.color;
          completeTextAux.a = 0;
          mText.color = completeTextAux;
        }
      }
      else if(mTypeAnimGui==typeAnimGui.slideInvertHorizontalShow){

      // Same as slideHorizontalShow, but the start offset is -0.1 in x.
      float op = backBoth;
      
      Color textureAux = mTexture.color;
      textureAux.a = op;
      mTexture.color = textureAux;
      
      Color textAux = mText.color;
      textAux.a = op;
      mText.color = textAux;
      
      mTextureGameObject.transform.localPosition = mPosition + new Vector3((backBoth-1) / 10, 0, 0);
      mTextGameObject.transform.localPosition = mPosition + new Vector3((backBoth-1) / 10, 0, 0) + Vector3.forward/10;
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=true;
          mTextureGameObject.transform.localPosition = mPosition;
          mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
          
          Color completeTextureAux = mTexture.color;
          completeTextureAux.a = 1;
          mTexture.color = completeTextureAux;
          
          Color completeTextAux = mText.color;
          completeTextAux.a = 1;
          mText.color = completeTextAux;
        }
      }
      else if(mTypeAnimGui==typeAnimGui.slideInvertHorizontalHide){

      // Same as slideHorizontalHide, but the offset grows toward -0.1 in x.
      float op = 1-backBoth;
      
      Color textureAux = mTexture.color;
      textureAux.a = op;
      mTexture.color = textureAux;
      
      Color textAux = mText.color;
      textAux.a = op;
      mText.color = textAux;
      
      mTextureGameObject.transform.localPosition = mPosition + new Vector3(-backBoth / 10, 0, 0);
      mTextGameObject.transform.localPosition = mPosition + new Vector3(-backBoth / 10, 0, 0)+ Vector3.forward/10;
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          mTouchable=false;
          mTextureGameObject.transform.localPosition = mPosition;
          mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
          
          Color completeTextureAux = mTexture.color;
          completeTextureAux.a = 0;
          mTexture.color = completeTextureAux;
          
          Color completeTextAux = mText.color;
          completeTextAux.a = 0;
          mText.color = completeTextAux;
        }
      }
      else if(mTypeAnimGui==typeAnimGui.transform)
      { 
        // Each flagged part moves from its base to its target by backBoth. With backBoth 0.5, a
        // base x of 0.2 and a target x of 0.6 give 0.4. Unflagged parts stay as they are.
        if(mTranslate){
          mTextureGameObject.transform.localPosition = (mPosition) + (mToPosition - mPosition) * backBoth;
          mTextGameObject.transform.localPosition = (mPosition) + (mToPosition - mPosition) * backBoth + Vector3.forward/10;
        }
        if(mScale){
          // The interpolated size is truncated to an int, so small size changes move in whole
          // steps.
          mText.fontSize = (int)(mTextSize + (mToTextSize - mTextSize) * backBoth);
          mTexture.pixelInset = new Rect(mTextureSize.xMin + (mToTextureSize.xMin - mTextureSize.xMin)* backBoth,
                                            mTextureSize.yMin + (mToTextureSize.yMin - mTextureSize.yMin)* backBoth, 
                                            mTextureSize.width + (mToTextureSize.width - mTextureSize.width)* backBoth, 
                                            mTextureSize.height + (mToTextureSize.height - mTextureSize.height)* backBoth);
        }
        if(mPixelOffseted)
          mText.pixelOffset = mPixelOffset + (mToPixelOffset - mPixelOffset) * backBoth;
          
        // Targets become the new base values, so the next transform starts from here.
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          if(mTranslate){
            mPosition = mToPosition;
            mTextureGameObject.transform.localPosition = mPosition;
            mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
          }
          
          if(mScale){
            mTextSize = mToTextSize;
            mTextureSize = mToTextureSize;
            mText.fontSize = mTextSize;
            mTexture.pixelInset = mTextureSize;
          }
          if(mPixelOffseted){
            mPixelOffset = mToPixelOffset;
            mText.pixelOffset = mPixelOffset;
          }
        }
      }
      else if(mTypeAnimGui==typeAnimGui.moveFadeBoth)
      { 
        // Alpha rises and falls over one step: op is 0 at deltaT 0, 2 at deltaT 0.5, and near 0
        // again at deltaT 1. Alpha is never reset when the step ends.
        float aux = Mathf.Sin(deltaT * 3.14f) * 2;
        float op = aux;

        Color textureAux = mTexture.color;
        textureAux.a = op;
        mTexture.color = textureAux;
        
        Color textAux = mText.color;
        textAux.a = op;
        mText.color = textAux;
        
        // Uses easeBoth instead of backBoth for the path, and only if translate() set a target.
        if(mTranslate){
          mTextureGameObject.transform.localPosition = (mPosition) + (mToPosition - mPosition) * easeBoth;
          mTextGameObject.transform.localPosition = (mPosition) + (mToPosition - mPosition) * easeBoth + Vector3.forward/10;
        }

        // Only the position target is committed here. Scale and pixel offset targets are ignored
        // by this type.
        if(mFinishTimeAnimGui <= Time.time){
          mTypeAnimGui = typeAnimGui.none;
          if(mTranslate){
            mPosition = mToPosition;
            mTextureGameObject.transform.localPosition = mPosition;
            mTextGameObject.transform.localPosition = mPosition + Vector3.forward/10;
          }
        }
      }

      // Common exit for every type. At the finish time, loop and the three target flags are
      // cleared, so each transform needs fresh translate, scale or toPixelOffset calls, and 1 is
      // returned. Each branch above resets the type itself.
      if(mFinishTimeAnimGui <= Time.time){

        mLoopAnimGui=false;
        mTranslate = false;
        mScale = false;
        mPixelOffseted = false;
        return 1;
      }
      else
      {    
        return 0;
      }
    }
  }
}
