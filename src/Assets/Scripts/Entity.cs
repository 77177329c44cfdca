/*
 * Base game piece that wraps a scene GameObject and holds its type, subtype, colour and movement
 * flags, with neutral defaults that subclasses overwrite in their own constructors. Position and
 * id are read straight from the GameObject, and the Game component is looked up by name at
 * construction, so an object named "Game" must already exist. A draw/priority value called
 * importance is derived from height and two offsets, and importanceBlock/bothImportanceBlock let
 * one entity push its own offset relative to another. Stopping is deferred: stopMoving only raises
 * a flag that the next update turns into mMoving = false.
 */
using UnityEngine;

[System.Serializable] public class Entity {
	
	// Les variables de l'objet
	protected GameObject mGameObject;
	protected Game mGame;
	protected entityType mType;
	protected entitySubtype mSubtype;
	protected colorType mColor;
	protected bool mAnimating;
	protected bool mMoving;
	protected bool mTeleport;
	protected bool mStopMoving;
	protected bool mTryMoving;
	/// <summary>
	/// Fixed per-type offset subtracted in getImportance.
	/// </summary>
	protected int mImportance;
	/// <summary>
	/// Extra offset added in getImportance, set by setImportanceBlock or by comparing importances
	/// with another entity.
	/// </summary>
	protected int mImportanceBlock;
	
	/* Functions */
	
	// Constructor
	public Entity(GameObject _gameObject)
	{
		// On a biensur besoin du game
		mGame = GameObject.Find("Game").GetComponent("Game") as Game;
	
		// On stock l'information
		mGameObject = _gameObject;
		mType = entityType.Entity;
		mSubtype = entitySubtype.None;
		mColor = colorType.None;
		mAnimating = false;
		mMoving = false;
		mStopMoving = false;
		mTryMoving = false;
		mImportance = 0;
		mImportanceBlock = 0;
		mTeleport = false;
	}
	
	
	// Type de l'entity
	public virtual entityType getType()
	{
		return mType;
	}
	
	// Subtype de l'entity
	public virtual entitySubtype getSubtype()
	{
		return mSubtype;
	}
	
	// Position
	public virtual Vector3 getPosition()
	{
		return mGameObject.transform.position;
	}
	
	// Set position
	public virtual void setPosition(Vector3 _position)
	{
		mGameObject.transform.position = _position;
	}
	
	// Is animating
	public virtual bool getIsAnimating()
	{
		return mAnimating;
	}
	
	// Is moving
	public virtual bool getIsMoving()
	{
		return mMoving;
	}
	
	public virtual void setIsMoving(bool _isMoving)
	{
		mMoving = _isMoving;
	}
	
	public virtual bool getIsTeleport()
	{
		return mTeleport;
	}
	
	public virtual void setIsTeleport(bool _teleport)
	{
		mTeleport = _teleport;
	}
	
	public virtual bool getIsTryMoving()
	{
		return mTryMoving;
	}
	
	// Importance
	public virtual int getImportance()
	{
		// Height dominates, since y is scaled by 100 before the offsets apply, then the result is
		// truncated to int; e.g. y = 2, mImportance = 5, mImportanceBlock = 0 gives 200 - 5 + 0 =
		// 195.
		return (int)(mGameObject.transform.position.y * 100 - mImportance + mImportanceBlock);
	}
	
	// Id
	public virtual int getId()
	{
		return mGameObject.GetInstanceID();
	}
	
	// Color
	public virtual colorType getColor()
	{
		return mColor;
	}
	
	public virtual void setImportanceBlock(int _importanceBlock)
	{
		mImportanceBlock = _importanceBlock;
	}
	
	/* Update functions */
	
	// Appele une fois au debut du jeu
	public virtual void start()
	{
	}
	
	public virtual void update()
	{
		// A stop requested by stopMoving takes effect here, one update later, so readers of
		// getIsMoving during the current frame still see the entity as moving.
		if (mStopMoving)
		{
			mStopMoving = false;
			mMoving = false;
		}
	}
	
	public virtual void stopMoving()
	{
		// A stop is only queued while moving, so calling this on a still entity leaves no pending
		// flag.
		if (mMoving)
			mStopMoving = true;
	}
	
	// Destroy l'entity
	public virtual void destroy()
	{
		// Removal is handed to the EntityObject component on the same GameObject.
		var entityObject = mGameObject.GetComponent("EntityObject") as EntityObject;
		entityObject.destroy(this);
	}
	
	// Importance block
	public virtual void importanceBlock(Entity _entity)
	{
		int myImportance = Mathf.Abs(getImportance());
		int entityImportance = Mathf.Abs(_entity.getImportance());
		// Only a higher absolute importance changes the block, setting it to the gap; e.g. 195
		// against 100 gives a block of 95.
		if (myImportance > entityImportance)
			mImportanceBlock = myImportance - entityImportance;
	}
	
	// Both importance block
	public virtual void bothImportanceBlock(Entity _entity)
	{
		int myImportance = Mathf.Abs(getImportance());
		int entityImportance = Mathf.Abs(_entity.getImportance());
		if (myImportance > entityImportance)
			mImportanceBlock = myImportance - entityImportance;
		else if (myImportance < entityImportance)
			mImportanceBlock = myImportance + entityImportance;
	}
} //end Entity
