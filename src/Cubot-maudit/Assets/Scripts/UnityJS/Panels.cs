/*
 * Keeps one panel component at a time on this game object, added by the name of a panel array
 * entry, and swaps it along the panelChange table, by name, or to winPanel. Each switch destroys
 * the current component before adding the next; if the target index is invalid, no new panel is
 * added and lockTouchToPanel is cleared.
 */
using UnityEngine;

[System.Serializable]
public class Panels : MonoBehaviour
{
	public panelType[] panel;
	/// <summary>
	/// panelChange[i] is the index of the panel that follows panel i, and a negative or
	/// out-of-range value ends the chain. For example, with {1,-1} changePanel goes from 0 to 1,
	/// then from 1 destroys the panel and adds nothing.
	/// </summary>
	public int[] panelChange;
	public int startPanel=0;
	public panelType winPanel;
	
	private int actualPanel;
	private object actualPanelComponent;
	private object pausePanelComponent;
	
	private bool lockTouchToPanel;
	
	public virtual void Start ()
	{
		// If startPanel is out of range, no panel is created and actualPanel stays 0.
		if(startPanel < panel.Length)
		{
			actualPanel=startPanel;
			actualPanelComponent=gameObject.AddComponent(panel[startPanel].ToString());
		}
	}
	
	public virtual void Update ()
	{	}
	
	public virtual void setLockTouchToPanel(bool value){lockTouchToPanel = value;}
	/// <summary>
	/// Returns the inverse of the stored flag, so true means touches are not locked.
	/// </summary>
	public virtual bool getLockTouchToPanel(){return !lockTouchToPanel;}
	
	public virtual void createPausePanel(){pausePanelComponent = gameObject.AddComponent("PausePanel");}
	public virtual void destroyPausePanel(){Destroy(pausePanelComponent as Object);}
	
	public virtual void changePanel()
	{
		// actualPanel must be a valid index into panelChange, or this read throws before any range
		// check runs.
		int changePanelTo = panelChange[actualPanel];
		
		Destroy(actualPanelComponent as Object);
		
		if(changePanelTo < panel.Length && panelChange[actualPanel] >= 0)
		{
			actualPanelComponent=gameObject.AddComponent(panel[changePanelTo].ToString());	
			actualPanel=changePanelTo;
		}
		else lockTouchToPanel=false;
	}
	
	public virtual void setPanel(string name)
	{
		int nextPanel = -1;
		
		for(int i=0;i<panel.Length;i++)
		{
			if(panel[i].ToString() == name)
			{
				nextPanel = i;
				break;
			}
		}
		
		Destroy(actualPanelComponent as Object);
		
		if(nextPanel >= 0 && nextPanel < panel.Length)
		{
			actualPanelComponent=gameObject.AddComponent(panel[nextPanel].ToString());	
			actualPanel=nextPanel;
		}
		else lockTouchToPanel=false;
	}
	
	public virtual void setWinPanel()
	{
		int nextPanel = -1;
		for(int i=0;i<panel.Length;i++)
		{
			if(panel[i].ToString() == winPanel.ToString())
			{
				nextPanel = i;
				break;
			}
		}
		
		Destroy(actualPanelComponent as Object);
		
		if(nextPanel >= 0 && nextPanel < panel.Length)
		{
			actualPanelComponent=gameObject.AddComponent(panel[nextPanel].ToString());	
			actualPanel=nextPanel;
		}
		else lockTouchToPanel=false;
	}
}
