/*
 * A cubot that acts like Blue but has its horizontal swipes mirrored: move reverses each x or z
 * direction before passing it on to Blue's move. Purple reuses mirror in the same way.
 */
using UnityEngine;

[System.Serializable]
public class EntityCubotGreen : EntityCubotBlue
{
  public EntityCubotGreen(GameObject _gameObject) : base(_gameObject)
  {
	mColor = colorType.Green;
  }

  // Blue going the other way on every swipe
  public override void move(moveType _move)
  {
	base.move(mirror(_move));
  }

  public static moveType mirror(moveType _move)
  {
	switch(_move)
	{
	  case moveType.xUp:
		return moveType.xDown;
	  case moveType.xDown:
		return moveType.xUp;
	  case moveType.zUp:
		return moveType.zDown;
	  case moveType.zDown:
		return moveType.zUp;
	  default:
		// Wait and y moves pass through unchanged.
		return _move;
	}
  }
}
