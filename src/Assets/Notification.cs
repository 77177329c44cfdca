/*
 * Data passed to observers: the sender, the name and a payload.
 */
using System;

[Serializable]
public class Notification
{
	public object sender;
	public string name;
	public object data;

	public Notification(object _sender, string _name, object _data)
	{
		sender = _sender;
		name = _name;
		data = _data;
	}
}
