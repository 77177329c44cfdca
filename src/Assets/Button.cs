/*
 * Sets up a text label over a texture at a screen position, then pushes those values into the
 * inherited text and texture components.
 */
using System;
using UnityEngine;

[Serializable]
public class Button : Gui
{
	public Button()
	{
	}

	public virtual Button init(Vector3 _position, string _text, Color _textColor, int _textSize, string _texturePath, Rect _textureSize)
	{
		this.init("button_" + Time.time, _position);
		mTextString = _text;
		mTextColor = _textColor;
		mTextSize = _textSize;
		// The mTo sizes are seeded with the same values as the current sizes.
		mToTextSize = _textSize;
		mTexturePath = _texturePath;
		mTextureSize = _textureSize;
		mToTextureSize = _textureSize;
		// The components only show the stored fields once they are copied here.
		mText.text = mTextString;
		mText.color = mTextColor;
		mText.fontSize = mTextSize;
		mTexture.texture = (Texture)Resources.Load(mTexturePath);
		mTexture.pixelInset = mTextureSize;
		return this;
	}
}
