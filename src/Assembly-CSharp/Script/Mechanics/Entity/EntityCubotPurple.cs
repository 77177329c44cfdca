using UnityEngine;

[System.Serializable]
public class EntityCubotPurple : EntityCubotRed
{
  public EntityCubotPurple(GameObject _gameObject) : base(_gameObject)
  {
	mColor = colorType.Purple;
  }

  // Red going the other way on every swipe
  public override void move(moveType _move)
  {
	base.move(EntityCubotGreen.mirror(_move));
  }
}
