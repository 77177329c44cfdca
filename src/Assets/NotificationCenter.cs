/*
 * A lazily created shared registry that maps notification names to lists of observers. Posting a
 * name sends the Notification to each live observer and drops any that have been destroyed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class NotificationCenter
{
	[NonSerialized]
	private static NotificationCenter defaultCenter;

	private Hashtable observers = new Hashtable();

	public static NotificationCenter DefaultCenter()
	{
		if (defaultCenter == null)
		{
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}

	public virtual void AddObserver(object _observer, string _name)
	{
		// Hashtable returns null for a missing key, so each list is created on first use.
		if (observers[_name] == null)
		{
			observers[_name] = new ArrayList();
		}
		ArrayList list = (ArrayList)observers[_name];
		// Adding the same observer twice has no effect.
		if (!list.Contains(_observer))
		{
			list.Add(_observer);
		}
	}

	// Every MonoBehaviour on an observer's GameObject that has the method gets the notification
	public virtual void PostNotification(object _sender, string _name, object _data)
	{
		ArrayList list = (ArrayList)observers[_name];
		if (list == null)
		{
			return;
		}
		Notification notification = new Notification(_sender, _name, _data);
		// ToArray copies the list so that removing destroyed observers does not break the loop.
		foreach (Component observer in list.ToArray())
		{
			// A destroyed Unity object converts to false.
			if (!observer)
			{
				list.Remove(observer);
			}
			else
			{
				observer.SendMessage(_name, notification);
			}
		}
	}
}
