/*
 * Drives one red cubot's movement each frame as a state machine on mMove. A requested direction is
 * probed with canMoveAt, and the cubot steps one or two cells when there is ground and nothing
 * blocks it, after which it returns to Wait. With no ground under it, it falls through WaitFall
 * and yDown until it lands or is destroyed. Accepted steps report to the game through
 * setIncreaseNbrMove, and a move up also pushes up any cubots stacked in the same cell.
 */
using UnityEngine;

[System.Serializable]
public class EntityCubotRed : EntityCubot
{
  // Two cases a swipe where it can, else one
  protected bool mTwoCases = true;

  public EntityCubotRed(GameObject _gameObject) : base(_gameObject, colorType.Red)
  {
	mImportance = 7;
  }

  /// <summary>
  /// A bool entry is read by its value and any other entry counts as set when it is not null, so
  /// both false and null read as unset.
  /// </summary>
  private static bool isSet(object value)
  {
	return value is bool ? (bool)value : value != null;
  }

  public override void update()
  {
  	base.update();

	// Idle state: it clears retries and the fall count, then probes the current cell. Ground keeps
	// it waiting, a downward elevator starts a yDownElevator move once the animation is done, and
	// nothing at all starts a fall with mFall at 10.
	if(mMove == moveType.Wait)
	{
		mMoveTry = 0;

	    stopMoving();
		mTryMoving = false;

		mFall = -1;

		var hash = canMoveAt(Vector3.zero, true);
		if(isSet(hash["groundAt"]))
		{
		}
		else if(isSet(hash["elevatorDownAt"]))
		{
			if(!mAnimating)
			{
				mMove = moveType.yDownElevator;
				mMoving = true;
				mTryMoving = true;
			}
		}
		else
		{
			mMove = moveType.WaitFall;
			mFall = 10;
		}
	}
	else if(mMove == moveType.WaitFall)
	{
		// Each pass into yDown spends one unit of mFall, so once it has reached 0 the next
		// unsupported step destroys the cubot.
		if(!mAnimating)
		{
			mMove = moveType.yDown;
			mMoving = true;
			mTryMoving = true;
			mFall--;
		}
	}
	else if(mMove == moveType.yUp)
	{
		// Rising is not probed: the cubot goes up one cell at once, then lifts every other
		// colliding cubot now sharing its cell, and this can chain up a stack.
		mGameObject.transform.position = mGameObject.transform.position + new Vector3(0, 1, 0);
		mGameObject.animation.Play("moveUpBlock");
		mAnimating = true;
		mIsPlaced = false;

		mMove = moveType.Wait;

	    stopMoving();
		mTryMoving = false;

		mMoveTry = 0;

		mFall = -1;

		var interactiveEntities = mGame.getStage().getInteractiveEntitiesAt(mGameObject.transform.position);
		foreach(EntityInteractive inter in interactiveEntities)
		{
			if(getId() != inter.getId() && inter.getCollide() && inter.getType() == entityType.Cubot)
			{
				(inter as EntityCubot).move(moveType.yUp);
			}
		}
	}
	else if(mMove == moveType.Wait || mMove == moveType.WaitFall || mMove == moveType.yUp)
	{
	}
	else
	{
		// A pending move is retried on each update up to 17 tries. From the eighth try, a single
		// step or a stop is accepted when the first probe's importance equals its minimum.
		if(mMoveTry <= 16)
		{
			mMoveTry++;
			Vector3 vect = new Vector3();
			Vector3 vect2 = new Vector3();
			string animOne = null;
			string animTwo = null;
			switch(mMove)
			{
				// Horizontal cases turn the model to face the move (y rotation 180, 0, 90 or -90)
				// and set one- and two-cell offsets. The vertical cases use the same one-cell
				// offset for both.
				case moveType.xUp:
					var nxUpDir = 180;
					var degreesNxUp = mGameObject.transform.eulerAngles;
					degreesNxUp.y = nxUpDir;
					mGameObject.transform.eulerAngles = degreesNxUp;
					vect = new Vector3(1, 0, 0);
					vect2 = new Vector3(2, 0, 0);
					animOne = "moveOne";
					animTwo = "moveTwo";
					break;
				case moveType.xDown:
					var nxDownDir = 0;
					var degreesNxDown = mGameObject.transform.eulerAngles;
					degreesNxDown.y = nxDownDir;
					mGameObject.transform.eulerAngles = degreesNxDown;
					vect = new Vector3(-1, 0, 0);
					vect2 = new Vector3(-2, 0, 0);
					animOne = "moveOne";
					animTwo = "moveTwo";
					break;
				case moveType.yDown:
					vect = new Vector3(0, -1, 0);
					vect2 = new Vector3(0, -1, 0);
					animOne = "moveFallBack";
					animTwo = "moveFallBack";
					break;
				case moveType.yDownElevator:
					vect = new Vector3(0, -1, 0);
					vect2 = new Vector3(0, -1, 0);
					animOne = "moveDownBlock";
					animTwo = "moveDownBlock";
					break;
				case moveType.zUp:
					var nzUpDir = 90;
					var degreesNzUp = mGameObject.transform.eulerAngles;
					degreesNzUp.y = nzUpDir;
					mGameObject.transform.eulerAngles = degreesNzUp;
					vect = new Vector3(0, 0, 1);
					vect2 = new Vector3(0, 0, 2);
					animOne = "moveOne";
					animTwo = "moveTwo";
					break;
				case moveType.zDown:
					var nzDownDir = -90;
					var degreesNzDown = mGameObject.transform.eulerAngles;
					degreesNzDown.y = nzDownDir;
					mGameObject.transform.eulerAngles = degreesNzDown;
					vect = new Vector3(0, 0, -1);
					vect2 = new Vector3(0, 0, -2);
					animOne = "moveOne";
					animTwo = "moveTwo";
					break;
			}

			var hash = canMoveAt(vect, true);
			if(isSet(hash["groundAt"]) && !isSet(hash["collideAt"]) && !isSet(hash["movingAt"]))
			{
				var hash2 = mTwoCases ? canMoveAt(vect2, false) : hash;
				if(mTwoCases && isSet(hash2["groundAt"]) && !isSet(hash2["collideAt"]) && !isSet(hash2["movingAt"]))
				{
					// The step is taken only when the second probe's importance equals its
					// minimum, or the move is yDown, where vect2 equals vect so the step is still
					// one cell. Otherwise nothing happens this update and the move is retried.
					if(Equals(hash2["importance"], hash2["minImportance"]) || mMove == moveType.yUp || mMove == moveType.yDown)
					{
						mGame.setIncreaseNbrMove();
						mGameObject.transform.position = mGameObject.transform.position + vect2;
						if(animTwo != string.Empty)
							mGameObject.animation.Play(animTwo);
						mAnimating = true;
						// Placed status comes from the probe of the cell actually reached, and
						// Game.Update counts it toward victory.
						mIsPlaced = isSet(hash2["isPlacedAt"]) ? true : false;

						mMove = moveType.Wait;
		
					    stopMoving();
						mTryMoving = false;
			
						mMoveTry = 0;

						mFall = -1;
					}
				}
				else if((!isSet(hash2["movingAt"]) && Equals(hash2["importance"], hash2["minImportance"])) || (mMoveTry >= 8 && Equals(hash["importance"], hash["minImportance"])))
				{
					// One-cell fallback: used when the two-cell target fails but holds no moving
					// entity and its importance matches, or after 8 tries when the first probe's
					// importance matches.
					mGame.setIncreaseNbrMove();
					mGameObject.transform.position = mGameObject.transform.position + vect;
					if(animTwo != string.Empty)
						mGameObject.animation.Play(animOne);
					mAnimating = true;
					mIsPlaced = isSet(hash["isPlacedAt"]) ? true : false;

					mMove = moveType.Wait;
	
				    stopMoving();
					mTryMoving = false;
		
					mMoveTry = 0;

					mFall = -1;
				}
			}
			else if((isSet(hash["collideAt"]) && !isSet(hash["movingAt"])) || (mMoveTry >= 8 && Equals(hash["importance"], hash["minImportance"])))
			{
				// A collision with an entity that is not moving, or 8 fruitless tries with
				// matching importance, cancels the move without stepping.
				mMove = moveType.Wait;

			    stopMoving();
				mTryMoving = false;
	
				mMoveTry = 0;

				mFall = -1;
			}
			else if(isSet(hash["collideAt"]) && mCollideWith != null && mCollideWith.getCollideWith() == this)
			{
				// Two entities blocked by each other, where mCollideWith points back here, also
				// give up so neither keeps waiting on the other.
				mMove = moveType.Wait;

			    stopMoving();
				mTryMoving = false;
	
				mMoveTry = 0;

				mFall = -1;
			}
			else if(!isSet(hash["groundAt"]) && !isSet(hash["collideAt"]) && !isSet(hash["movingAt"]) && mFall < 0 && Equals(hash["importance"], hash["minImportance"]))
			{
				// First step off an edge: the cubot moves into the empty cell and starts the fall
				// with mFall at 10. Later fall steps take the next case, since this one needs
				// mFall below 0.
				mGame.setIncreaseNbrMove();
				mGameObject.transform.position = mGameObject.transform.position + vect;
				mGameObject.animation.Play("moveFallOne");
				mAnimating = true;
				mIsPlaced = false;

				mMove = moveType.WaitFall;

			    stopMoving();
				mTryMoving = true;
	
				mMoveTry = 0;

				mFall = 10;
			}
			else if(mFall >= 0)
			{
				// Mid-fall step: it does not raise the move counter, and when the budget has
				// reached 0 the cubot is destroyed instead of continuing.
				mGameObject.transform.position = mGameObject.transform.position + vect;
				mGameObject.animation.Play("moveFall");
				mAnimating = true;
				mIsPlaced = false;

				mMove = moveType.WaitFall;

			    stopMoving();
				mTryMoving = true;
	
				mMoveTry = 0;

				if(mFall == 0)
				{
					mMove = moveType.Wait;
				    stopMoving();
					mTryMoving = false;

					destroy();
				}
			}
		}
		else
		{
			// Retry limit exceeded: the move is dropped and the cubot goes back to Wait.
			mMove = moveType.Wait;

		    stopMoving();
			mTryMoving = false;

			mMoveTry = 0;

			mFall = -1;
		}
	}
  }
}
