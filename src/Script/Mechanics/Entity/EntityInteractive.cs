/*
 * An Entity of type Interactive that keeps a colour and a collision flag, which getCollide and
 * setCollide read and change.
 */
using UnityEngine;

[System.Serializable]
public class EntityInteractive : Entity
{
  protected bool mCollider;

  public EntityInteractive(GameObject _gameObject, colorType _color, bool _collider) : base(_gameObject)
  {
	mType = entityType.Interactive;
	mColor = _color;
	mCollider = _collider;
  }

  public virtual bool getCollide() { return mCollider; }
  public virtual void setCollide(bool _collider) { mCollider = _collider; }
}
