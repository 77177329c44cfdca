/*
 * On Awake, builds an Entity subclass from its inspector fields and registers it with the scene's
 * Stage object, then forwards Start and Update to that entity. The type picks the entity family;
 * the colour picks the Cubot variant and the subtype picks the Case variant, with driver passed to
 * doors and teleports. destroy removes the given entity from the stage and destroys this
 * GameObject.
 */
using UnityEngine;

[System.Serializable]
public class EntityObject : MonoBehaviour
{ 
  public entityType type = entityType.Entity;
  public entitySubtype subtype = entitySubtype.None;
  public colorType color = colorType.None;
  public bool collide;
  public bool groundable;
  public bool arrival;
  public GameObject driver;

  private Stage stage;
  private Entity entity;
 
  public virtual void Awake()
  {
    switch(type)
	{
	  case entityType.Cubot:
	    // A colour not listed here leaves entity unassigned.
	    switch(color)
	    {
		  case colorType.Blue:
		    entity = new EntityCubotBlue(gameObject);
			break;
		  case colorType.Red:
		    entity = new EntityCubotRed(gameObject);
			break;
		  case colorType.Green:
		    entity = new EntityCubotGreen(gameObject);
			break;
		  case colorType.Purple:
		    entity = new EntityCubotPurple(gameObject);
			break;
		}
		break;
      case entityType.Case:
        switch(subtype)
        {
	      case entitySubtype.None:
    	    entity = new EntityCase(gameObject, color, collide, groundable, arrival);
			break;
		  case entitySubtype.CaseDoor:
		    entity = new EntityCaseDoor(gameObject, color, driver);
		    break;
		  case entitySubtype.CaseButton:
		    entity = new EntityCaseButton(gameObject, color);
		    break;
		  case entitySubtype.CaseSwap:
		    entity = new EntityCaseSwap(gameObject, color);
		    break;
		  case entitySubtype.CaseTeleport:
		    entity = new EntityCaseTeleport(gameObject, color, driver);
		    break;
        }
		break;
      case entityType.Interactive:
	   	entity = new EntityInteractive(gameObject, color, true);
        break;
      case entityType.Entity:
	    entity = new Entity(gameObject);
	 	break;
	  default:
	    break;
	}

	// Finds the object named Stage on each Awake. Unity runs the Awake calls of objects loaded
	// with the scene before any Start, so those entities are registered before their start() runs.
	stage = GameObject.Find("Stage").GetComponent("Stage") as Stage;
    stage.addEntity(entity);
  }

  public virtual void Start()
  {
	entity.start();
  }

  public virtual void Update()
  {
	entity.update();
  }

  public virtual Entity getEntity() { return entity; }

  public virtual void destroy(Entity _entity)
  {
    stage.removeEntity(_entity);
    Destroy(gameObject);
  }
}
