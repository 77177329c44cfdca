/*
 * Sets up a Gui element showing a string in a color and font size, with the size used as both
 * current and target size.
 */
using System;
using UnityEngine;

[Serializable]
public class Text : Gui
{
	public Text()
	{
	}

	public virtual Text init(Vector3 _position, string _text, Color _textColor, int _textSize)
	{
		this.init("text_" + Time.time, _position);
		mTextString = _text;
		mTextColor = _textColor;
		mTextSize = _textSize;
		mToTextSize = _textSize;
		mText.text = mTextString;
		mText.color = mTextColor;
		mText.fontSize = mTextSize;
		return this;
	}
}
