using UnityEngine;
using System.Collections;

[System.Serializable] public class EntityCubot : EntityInteractive {
	
	// Les variables de l'objet
	protected bool mIsPlaced;
	protected moveType mMove;
	protected int mMoveTry;
	protected EntityInteractive mOnCase;
	protected int mFall;
	protected EntityCubot mCollideWith;
	
	/* Functions */
	
	// Constructor
	public EntityCubot(GameObject _gameObject, colorType _color) : base(_gameObject, _color, true)
	{
		// On stock l'information
		mType = entityType.Cubot;
		mIsPlaced = false;
		mMove = moveType.Wait;
		mMoveTry = 0;
		mFall = -1;
		mImportance = 5;
		mCollideWith = null;
	}
	
	// Is place
	public virtual bool getIsPlaced()
	{
		return mIsPlaced;
	}
	
	// Move
	public virtual moveType getMove()
	{
		return mMove;
	}
	
	// Collide with
	public virtual EntityCubot getCollideWith()
	{
		return mCollideWith;
	}
	
	/* Update functions */
	
	public override void update()
	{
		// On appelle le parent
		base.update();
		
		// Mise a jour des animation
		if (mAnimating && !mGameObject.animation.IsPlaying("moveOne") && !mGameObject.animation.IsPlaying("moveTwo") && !mGameObject.animation.IsPlaying("moveFallOne") &&
			!mGameObject.animation.IsPlaying("moveFallTwo") && !mGameObject.animation.IsPlaying("moveFall") && !mGameObject.animation.IsPlaying("moveFallBack") &&
			!mGameObject.animation.IsPlaying("moveUpBlock") && !mGameObject.animation.IsPlaying("moveDownBlock"))
			mAnimating = false;
		
		// On reset les informations
		mCollideWith = null;
	} //end update
	
	// Bouge le cubot
	public virtual void move(moveType _move)
	{
		mMoving = true;
		mTryMoving = true;
		mMove = _move;
		mMoveTry = 0;
		mImportanceBlock = 0;
		
		// On se fiche que ce sois la case d'arrive qui face du depart car on a importeImportance
		// On remet a 0 la case d'en bas
		mOnCase = null;
		
		// switchBlock quand il y a un mini decalage
		var entities = mGame.getStage().getCaseEntitiesAt(mGameObject.transform.position);
		foreach (EntityCase entityCase in entities) {
			mOnCase = entityCase;
			if (entityCase.getSubtype() == entitySubtype.CaseButton)
				(entityCase as EntityCaseButton).setIsChange(true);
		}
		
		// Si rien on regarde la case en bas
		if (mOnCase == null)
		{
			var entitiesBottom = mGame.getStage().getInteractiveEntitiesAt(mGameObject.transform.position + new Vector3(0, -1, 0));
			foreach (EntityInteractive entity in entitiesBottom) {
				mOnCase = entity;
			}
		}
	} //end move
	
	// Test le mouvement
	public virtual Hashtable canMoveAt(Vector3 _moveVector, bool _simpleMove)
	{
		/// Regarde les informations
		Hashtable movement = new Hashtable();
		
		// Values par default
		movement["groundAt"] = false;
		movement["isPlacedAt"] = false;
		movement["collideAt"] = false;
		movement["movingAt"] = false;
		movement["elevatorDownAt"] = false;
		
		// On regarde les information de l'entity sur lequel on est
		if (mOnCase != null)
		{
			movement["movingAt"] = mOnCase.getIsMoving();
			
			if (mOnCase.getSubtype() == entitySubtype.CaseDoor)
				if (!System.Object.ReferenceEquals((mOnCase as EntityCaseDoor).getLastActivate(), null) && mOnCase.getIsMoving())
					bothImportanceBlock((mOnCase as EntityCaseDoor).getLastActivate());
		}

		// On recupere les entity
		var entities = mGame.getStage().getEntitiesAt(mGameObject.transform.position + _moveVector);
		foreach (Entity entity in entities) {
			if (this.getId() != entity.getId())
			{
				if (entity.getIsMoving())
				{
					movement["movingAt"] = true;
					
					if (entity.getSubtype() == entitySubtype.CaseDoor && _moveVector != Vector3.zero && !System.Object.ReferenceEquals((entity as EntityCaseDoor).getLastActivate(), null))
					{
						if (_simpleMove)
							importanceBlock((entity as EntityCaseDoor).getLastActivate());
					}
				}
				
				// Differencie chaque types d'element
				entityType entityType = entity.getType();
				if (entityType == entityType.Cubot) // Rentre dans les classe Cubot
				{
					if ((entity as EntityInteractive).getCollide())
					{
						// On ne peux pas bouger
						movement["collideAt"] = true;
						mCollideWith = (EntityCubot) entity;
						
						// On regarde les importance dans le cas d'un mouvement simple
						if (_simpleMove)
							bothImportanceBlock(entity);
						// On regarde si les couleur ne rentre pas en collision
						else if ((this.getColor() == colorType.Red && entity.getColor() == colorType.Blue) ||
								 (this.getColor() == colorType.Purple && entity.getColor() == colorType.Green))
							bothImportanceBlock(entity);
					} //end if
				} //end if
				else if (entityType == entityType.Case) // Rentre dans les classe Case
				{
					// On regarde si on peux descendre
					if ((entity as EntityCase).getGroundable())
						movement["groundAt"] = true;
					
					// On regarde si on est a la bonne place
					if ((entity as EntityCase).getArrival() && (entity as EntityCase).getColor() == this.getColor())
						movement["isPlacedAt"] = true;
					
					// On regarde les colision
					if ((entity as EntityInteractive).getCollide())
					{
						movement["collideAt"] = true;
						// On regarde les importance dans le cas d'un mouvement simple
						if (_simpleMove)
							importanceBlock(entity);
					}
				}
				else if (entityType == entityType.Interactive)
				{
					if ((entity as EntityInteractive).getCollide())
					{
						movement["collideAt"] = true;
						// On regarde les importance dans le cas d'un mouvement simple
						if (_simpleMove)
							importanceBlock(entity);
					}
				}
			} //end if
		} //end for
		
		// S'il n'y a pas de colision et pas de sol
		if (!(bool)movement["collideAt"] && !(bool)movement["groundAt"])
		{
			var entitiesBottom = mGame.getStage().getInteractiveEntitiesAt(mGameObject.transform.position + _moveVector + new Vector3(0, -1, 0));
			foreach (EntityInteractive entity in entitiesBottom) {
				if (getId() != entity.getId() && entity.getSubtype() != entitySubtype.CaseSwap)
				{		
					movement["groundAt"] = (bool)movement["groundAt"] || entity.getCollide();
					movement["movingAt"] = (bool)movement["movingAt"] || entity.getIsMoving();
					movement["elevatorDownAt"] = true;
				}
			}
		} //end if
		
		// On recupere les importance
		movement["importance"] = getImportance();
		
		// On recupere le minimum et le maximum
		ArrayList interactives = mGame.getStage().getInteractives();
		movement["maxImportance"] = -512;
		movement["minImportance"] = 512;
		foreach (EntityInteractive entity in interactives) {
			if (entity.getIsMoving())
			{
				// entity importance
				int importance = entity.getImportance();
				// current importance
				int maxImportance = (int)movement["maxImportance"];
				int minImportance = (int)movement["minImportance"];
				
				movement["maxImportance"] = maxImportance <= importance ? importance : maxImportance;
				movement["minImportance"] = minImportance >= importance ? importance : minImportance;
			}
		}
		
		return movement;
	} //end canMoveAt
} //end EntityCubot
