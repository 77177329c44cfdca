/*
 * Sets up a Gui element showing the texture loaded from a path, with the pixel rect used as both
 * the current and the target size.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiSprite : Gui
{
	public GuiSprite()
	{
	}

	public virtual GuiSprite init(Vector3 _position, string _texturePath, Rect _textureSize)
	{
		this.init("sprite_" + Time.time, _position);
		mTexturePath = _texturePath;
		mTextureSize = _textureSize;
		mToTextureSize = _textureSize;
		mTexture.texture = (Texture)Resources.Load(mTexturePath);
		mTexture.pixelInset = mTextureSize;
		return this;
	}
}
