/*
 * Builds a full-screen backdrop from a texture loaded via Resources, at a given depth, and returns
 * itself for chaining.
 */
using System;
using UnityEngine;

[Serializable]
public class Background : Gui
{
	public Background()
	{
	}

	public virtual Background init(string _texturePath, float _depth)
	{
		this.init("background_" + Time.time, new Vector3(0.5f, 0.5f, _depth));
		mdepth = _depth;
		mTexturePath = _texturePath;
		mTexture.texture = (Texture)Resources.Load(mTexturePath);
		// With an 800-pixel-wide screen, integer division gives x = -440 and width = 960.
		mTexture.pixelInset = new Rect(-Screen.width / 2 * 1.1f, -Screen.height / 2 * 1.1f, Screen.width * 1.2f, Screen.height * 1.2f);
		return this;
	}
}
