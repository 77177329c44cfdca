using UnityEngine;

[System.Serializable] public class EntityCaseDoor : EntityCase {
	
	// Les variables de l'objet
	protected GameObject mDriver;
	protected EntityCaseButton mDriverEntity;
	protected bool mActivate;
	protected Entity mLastActivate;
	
	/* Functions */
	
	// Constructor
	public EntityCaseDoor(GameObject _gameObject, colorType _color, GameObject _driver) : base(_gameObject, _color, true, true, false)
	{
		// On stock l'information
		mSubtype = entitySubtype.CaseDoor;
		mDriver = _driver;
		mActivate = false;
	}
	
	// Driver
	public virtual GameObject getDriver()
	{
		return mDriver;
	}
	
	// Activate
	public virtual bool getActivate()
	{
		return mActivate;
	}
	
	// Last Activate
	public virtual Entity getLastActivate()
	{
		return mLastActivate;
	}
	
	// Is moving
	public override bool getIsMoving()
	{
		return !System.Object.ReferenceEquals(mLastActivate, null) ? mLastActivate.getIsMoving() || !System.Object.ReferenceEquals(mDriverEntity, null) && mDriverEntity.getIsChange() : !System.Object.ReferenceEquals(mDriverEntity, null) && mDriverEntity.getIsChange();
	}
	
	/* Update functions */
	
	public override void start()
	{
		// Recupere le component EntityButton
		mDriverEntity = (mDriver.GetComponent("EntityObject") as EntityObject).getEntity() as EntityCaseButton;
	}
	
	public override void update()
	{
		// On regarde si le bouton est actif
		if (mDriverEntity.getActivate())
		{
			if (!mActivate)
			{
				// Play the opening animation
				mActivate = true;
				mGameObject.animation.Play("opening");
				MusicManager.DefaultMusicManager().playMusic(Resources.Load("Sounds/Sound_Door_Open") as AudioClip);
				mCollider = false;
				mLastActivate = mDriverEntity.getEntityActivate();
			}
		}
		else
		{
			if (mActivate)
			{
				// Play the closing animation
				mActivate = false;
				mGameObject.animation.Play("closing");
				MusicManager.DefaultMusicManager().playMusic(Resources.Load("Sounds/Sound_Door_Close") as AudioClip);
				mCollider = true;
				mLastActivate = null;
				
				// On bouge le cubot au dessus
				var entities = mGame.getStage().getInteractiveEntitiesAt(mGameObject.transform.position);
				foreach (EntityInteractive entity in entities) {
					if (getId() != entity.getId() && entity.getCollide() && entity.getType() == entityType.Cubot)
					{
						(entity as EntityCubot).move(moveType.yUp);
					}
				} //end for
			}
		}
	} //end update
} //end EntityCaseDoor
