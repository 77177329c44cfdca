using UnityEngine;
using System.Collections;

[System.Serializable] public class EntityCaseTeleport : EntityCase {
	
	// Les variables de l'objet
	protected GameObject mDriver;
	protected EntityCaseTeleport mDriverEntity;
	protected bool mActivate;
	protected Entity mEntitySend;
	protected bool mSender;
	protected bool mStartedTeleport;
	protected bool mEndedTeleport;
	protected bool mWaitEnded;
	
	/* Functions */
	
	// Constructor
	public EntityCaseTeleport(GameObject _gameObject, colorType _color, GameObject _driver) : base(_gameObject, _color, false, true, false)
	{
		// On stock l'information
		mSubtype = entitySubtype.CaseTeleport;
		mDriver = _driver;
		mActivate = false;
		mEntitySend = null;
		mSender = false;
		mStartedTeleport = false;
		mEndedTeleport = false;
		mWaitEnded = false;
	}
	
	// Driver
	public virtual GameObject getDriver()
	{
		return mDriver;
	}
	
	// Set active
	public virtual void setActive(bool _activate)
	{
		mActivate = _activate;
	}
	
	// Set entity send
	public virtual void setEntitySend(Entity _entitySend)
	{
		mEntitySend = _entitySend;
	}
	
	/* Update functions */
	
	public override void start()
	{
		// Recupere le component EntityCaseTeleport
		mDriverEntity = (mDriver.GetComponent("EntityObject") as EntityObject).getEntity() as EntityCaseTeleport;
	}
	
	public override void update()
	{
		// On recupere le stage
		ArrayList interactiveEntities = mGame.getStage().getInteractiveEntitiesAt(getPosition());
		
		// On regarde s'il y a quelque chose sur la case
		Entity entity = null;
		foreach (EntityInteractive interactiveEntity in interactiveEntities) {
			if (getId() != interactiveEntity.getId() && !interactiveEntity.getIsAnimating() && interactiveEntity.getCollide() &&
				(mColor == colorType.None || mColor == interactiveEntity.getColor()))
			{
				entity = interactiveEntity;
				break;
			}
		}
		
		// Si un element ce trouve dessus
		if (entity != null && !mActivate && !mWaitEnded)
		{
			// On as un teleporteur
			mActivate = true;
			mEntitySend = entity;
			mSender = true;
			
			// On informe nos deux teleporteurs
			mDriverEntity.setActive(true);
			mDriverEntity.setEntitySend(entity);
		}
		else if (entity == null)
			mWaitEnded = false;
		
		// Si on as un teleporteur
		if (mActivate)
		{
			// On demarre la tele
			if (!mStartedTeleport)
			{
				// On regarde si sur une case il y a un interactif
				var test = false;
				var entities = mGame.getStage().getInteractiveEntitiesAt(!mSender ? getPosition() : mDriverEntity.getPosition());
				foreach (EntityInteractive interactiveEntity in entities) {
					if (interactiveEntity.getCollide())
						test = true;
				}
				
				// Si une case est pris pour teleporter
				if (!test)
				{
					mEntitySend.setIsTeleport(true);
					mStartedTeleport = true;
					mGameObject.animation.Play("startTeleport");
					if (mSender)
						MusicManager.DefaultMusicManager().playMusic(Resources.Load("Sounds/Sound_Teleport") as AudioClip);
				}
				else
				{
					mActivate = false;
					mEntitySend = null;
					mSender = false;
					mStartedTeleport = false;
					mEndedTeleport = false;
					mWaitEnded = true;
				}
			}
			else if (!mEndedTeleport && !mGameObject.animation.IsPlaying("startTeleport"))
			{
				mEndedTeleport = true;
				mGameObject.animation.Play("endTeleport");
				if (mSender)
					mEntitySend.setPosition(mDriverEntity.getPosition());
			}
			else if (mStartedTeleport && mEndedTeleport && !mGameObject.animation.IsPlaying("endTeleport"))
			{
				mEntitySend.setIsTeleport(false);
				mActivate = false;
				mEntitySend = null;
				mSender = false;
				mStartedTeleport = false;
				mEndedTeleport = false;
				mWaitEnded = true;
			}
		}
	} //end update
} //end EntityCaseTeleport
