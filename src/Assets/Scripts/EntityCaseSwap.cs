using UnityEngine;
using System.Collections;

[System.Serializable] public class EntityCaseSwap : EntityCase
{

		// Les variables de l'objet
		protected Entity mEntityActivate;
		protected bool mChange;

		/* Fonctions */

		// Constructeur
		public EntityCaseSwap (GameObject _gameObject, colorType _color) : base (_gameObject, _color, false, true, false)
		{
				// On stocke l'information
				mType = entityType.Case;
				mSubtype = entitySubtype.CaseSwap;
				mEntityActivate = null;
				mChange = false;
		}
		
		// Entity Activate
		public virtual Entity getEntityActivate ()
		{
				return mEntityActivate;
		}
		
		// Change
		public virtual bool getIsChange ()
		{
				return mChange;
		}
		
		// Change
		public virtual void setIsChange (bool _isChange)
		{
				mChange = _isChange;
		}
		
		/* Fonctions de mise a jour */

		public override void update ()
		{
				// On recupere le stage
				ArrayList interactiveEntities = mGame.getStage ().getInteractiveEntitiesAt (mGameObject.transform.position);
		
				// On regarde s'il y a quelque chose sur la case
				Entity entity = null;
				foreach (Entity interactiveEntity in interactiveEntities) {
						if (getId () != interactiveEntity.getId () && (interactiveEntity as EntityInteractive).getCollide ()) {
								entity = interactiveEntity;
								break;
						}
				}

				// Si il y a un changement
				if (mEntityActivate != entity && !mChange)
						if (entity != null) {

								mGameObject.animation.Play ("openSwap");
								MusicManager.DefaultMusicManager ().playMusic (Resources.Load ("Sounds/Sound_Swap_Enter") as AudioClip);

						} else {

								mGameObject.animation.Play ("closeSwap");
								MusicManager.DefaultMusicManager ().playMusic (Resources.Load ("Sounds/Sound_Swap_Out") as AudioClip);
								mGameObject.animation.PlayQueued ("idleSwap");

						}
		
				mEntityActivate = entity;
		
				// Si la bonne couleur est entrer on fait le changement
				if (mEntityActivate != null) {
						if (mEntityActivate.getColor () != mColor && !mChange) {
								if (!mEntityActivate.getIsMoving () && !mEntityActivate.getIsAnimating ()) {
				
										// L'objet a change le passage devient vide
										mChange = true;
										mCollider = true;
				
										string entityPath = string.Empty;
										switch (mColor) {
										case colorType.Blue:
												entityPath = "Prefabs/Cubots/CubotBlue";
												break;
					
										case colorType.Red:
												entityPath = "Prefabs/Cubots/CubotRed";
												break;
					
										case colorType.Green:
												entityPath = "Prefabs/Cubots/CubotGreen";
												break;
					
										case colorType.Purple:
												entityPath = "Prefabs/Cubots/CubotPurple";
											break;
										}
										Object.Instantiate (Resources.Load (entityPath, typeof(GameObject)) as GameObject, mEntityActivate.getPosition (), Quaternion.identity);
										mEntityActivate.destroy ();
								}
						} else if (mEntityActivate.getColor () == mColor) {
								mChange = false;
								mCollider = false;
						}
				} //end if
		}

} //end EntityCaseSwap
