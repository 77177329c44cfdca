using UnityEngine;

[System.Serializable] public class EntityCase : EntityInteractive {
	
	// Les variables de l'objet
	protected bool mGroundable;
	protected bool mArrival;
	
	/* Functions */
	
	// Constructor
	public EntityCase(GameObject _gameObject, colorType _color, bool _collider, bool _groundable, bool _arrival) : base(_gameObject, _color, _collider)
	{
		// On stock l'information
		mType = entityType.Case;
		mGroundable = _groundable;
		mArrival = _arrival;
		mImportance = -1000;
	}
	
	// Groundable
	public virtual bool getGroundable()
	{
		return mGroundable;
	}
	
	// Arrivale
	public virtual bool getArrival()
	{
		return mArrival;
	}
} //end EntityCase
