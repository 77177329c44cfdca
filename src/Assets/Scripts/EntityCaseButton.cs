using UnityEngine;
using System.Collections;

[System.Serializable] public class EntityCaseButton : EntityCase {
	
	// Les variables de l'objet
	protected bool mActivate;
	protected bool mChange;
	protected Entity mEntityActivate;
	
	/* Functions */
	
	// Constructor
	public EntityCaseButton(GameObject _gameObject, colorType _color) : base(_gameObject, _color, false, true, false)
	{
		// On stock l'information
		mSubtype = entitySubtype.CaseButton;
		mActivate = false;
		mChange = false;
		mEntityActivate = null;
	}
	
	// Activate
	public virtual bool getActivate()
	{
		return mActivate;
	}
	
	// Entity Activate
	public virtual Entity getEntityActivate()
	{
		return mEntityActivate;
	}
	
	public virtual bool getIsChange()
	{
		return mChange;
	}
	
	public virtual void setIsChange(bool _isChange)
	{
		mChange = _isChange;
	}
	
	/* Update functions */
	
	public override void update()
	{
		// Le cubot n'est pas en train d'effectuer un mouvement
		mMoving = false;
		
		// On recupere le stage
		ArrayList interactiveEntities = mGame.getStage().getInteractiveEntitiesAt(mGameObject.transform.position);
		
		// On sauvegarde l'etat
		bool preActivate = mActivate;
		
		// On regarde s'il y a quelque chose sur la case
		bool activate = false;
		Entity entity = null;
		foreach (Entity interactiveEntity in interactiveEntities) {
			if (getId() != interactiveEntity.getId() && !interactiveEntity.getIsAnimating() && (interactiveEntity as EntityInteractive).getCollide() &&(mColor == colorType.None || mColor == interactiveEntity.getColor()))
			{
				activate = true;
				entity = interactiveEntity;
				break;
			}
		}
		mActivate = activate;
		mEntityActivate = entity;
		
		if (preActivate == mActivate)
			mChange = false;
		else
			mChange = true;
	} //end update
} //end EntityCaseButton
