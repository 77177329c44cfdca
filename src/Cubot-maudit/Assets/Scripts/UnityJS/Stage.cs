/*
 * Registry of the level's entities: one list of all entities plus lists by kind, filled and
 * emptied through addEntity and removeEntity. An entity can sit in several lists. Cubots also
 * count as interactive, and door, button, swap and teleport cases are both cases and interactive.
 * Each ...At query scans one list and returns a new list of the members whose getPosition equals
 * the given position under Unity's approximate Vector3 equality.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Stage : MonoBehaviour
{
	/// <summary>
	/// The getters return these lists themselves, so callers share them; keep them in step by going
	/// through addEntity and removeEntity.
	/// </summary>
	public System.Collections.ArrayList cubotEntitiesArray = new System.Collections.ArrayList();
	public System.Collections.ArrayList caseEntitiesArray = new System.Collections.ArrayList();
	public System.Collections.ArrayList interactiveEntitiesArray = new System.Collections.ArrayList();
	public System.Collections.ArrayList entitiesArray = new System.Collections.ArrayList();
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		
	}
	
	public virtual System.Collections.ArrayList getCubots()
	{
		return cubotEntitiesArray;
	}
	
	public virtual System.Collections.ArrayList getCases()
	{
		return caseEntitiesArray;
	}
	
	public virtual System.Collections.ArrayList getInteractives()
	{
		return interactiveEntitiesArray;
	}
	
	public virtual System.Collections.ArrayList getCubotEntitiesAt(Vector3 _position)
	{
		System.Collections.ArrayList returnedCubotEntities = new System.Collections.ArrayList();
		
		// foreach casts every item to EntityCubot, so an item of another type in this list throws
		// InvalidCastException.
		foreach(EntityCubot entityCubot in cubotEntitiesArray)
		{
			if(entityCubot.getPosition() == _position)
				returnedCubotEntities.Add(entityCubot);
		}
		
		return returnedCubotEntities;
	}
	
	public virtual System.Collections.ArrayList getInteractiveEntitiesAt(Vector3 _position)
	{
		System.Collections.ArrayList returnedInteractiveEntities = new System.Collections.ArrayList();
		
		foreach(EntityInteractive entityInteractive in interactiveEntitiesArray)
		{
			if(entityInteractive.getPosition() == _position)
				returnedInteractiveEntities.Add(entityInteractive);
		}
		
		return returnedInteractiveEntities;
	}
	
	public virtual System.Collections.ArrayList getCaseEntitiesAt(Vector3 _position)
	{
		System.Collections.ArrayList returnedCaseEntities = new System.Collections.ArrayList();
		
		foreach(EntityCase entityCase in caseEntitiesArray)
		{
			if(entityCase.getPosition() == _position)
				returnedCaseEntities.Add(entityCase);
		}
		
		return returnedCaseEntities;
	}
	
	public virtual System.Collections.ArrayList getEntitiesAt(Vector3 _position)
	{
		System.Collections.ArrayList returnedEntities = new System.Collections.ArrayList();
		
		foreach(Entity entity in entitiesArray)
		{
			if(entity.getPosition() == _position)
				returnedEntities.Add(entity);	
		}
		
		return returnedEntities;
	}
	
	public virtual void addEntity(Entity _entity)
	{
		// Every entity goes into entitiesArray whatever its type, and type-specific lists follow.
		// There is no duplicate check, so adding an entity twice lists it twice.
		entitiesArray.Add(_entity);
		
		entityType entity_type = _entity.getType();
		
		if(entity_type == entityType.Cubot)
		{
			cubotEntitiesArray.Add(_entity);
			interactiveEntitiesArray.Add(_entity);
		}
		else if(entity_type == entityType.Case)
		{
			caseEntitiesArray.Add(_entity);
			
			// Only these four case subtypes are interactive; other cases stay only in
			// caseEntitiesArray. For example, a CaseDoor lands in entitiesArray, caseEntitiesArray
			// and interactiveEntitiesArray.
			entitySubtype subType = _entity.getSubtype();
			
			if(subType == entitySubtype.CaseDoor)
				interactiveEntitiesArray.Add(_entity);
			else if(subType == entitySubtype.CaseButton)
				interactiveEntitiesArray.Add(_entity);
			else if(subType == entitySubtype.CaseSwap)
				interactiveEntitiesArray.Add(_entity);
			else if(subType == entitySubtype.CaseTeleport)
				interactiveEntitiesArray.Add(_entity);
		}
		else if(entity_type == entityType.Interactive)
		{
			interactiveEntitiesArray.Add(_entity);
		}
		else if(entity_type == entityType.Entity)
		{
			
		}
	}
	
	public virtual void removeEntity(Entity _entity)
	{
		// Mirrors addEntity so the entity leaves every list it joined. ArrayList.Remove takes out
		// only the first match and does nothing if the entity is absent.
		entitiesArray.Remove(_entity);
		
		// Type and subtype are read again here, so they must be unchanged since addEntity;
		// otherwise the entity could stay in a kind list.
		entityType entity_type = _entity.getType();
		
		if(entity_type == entityType.Cubot)
		{
			cubotEntitiesArray.Remove(_entity);
			interactiveEntitiesArray.Remove(_entity);
		}
		else if(entity_type == entityType.Case)
		{
			caseEntitiesArray.Remove(_entity);
			
			entitySubtype subType = _entity.getSubtype();
			
			if(subType == entitySubtype.CaseDoor)
				interactiveEntitiesArray.Remove(_entity);
			else if(subType == entitySubtype.CaseButton)
				interactiveEntitiesArray.Remove(_entity);
			else if(subType == entitySubtype.CaseSwap)
				interactiveEntitiesArray.Remove(_entity);
			else if(subType == entitySubtype.CaseTeleport)
				interactiveEntitiesArray.Remove(_entity);
		}
		else if(entity_type == entityType.Interactive)
		{
			interactiveEntitiesArray.Remove(_entity);
		}
		else if(entity_type == entityType.Entity)
		{
			
		}
		
	}

}
