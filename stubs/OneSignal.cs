// Stand-in for the OneSignal plug-in (push notifications): it prints what it is asked, and Arrive hands a
// notification to the handler given to Init.
using System;
using System.Collections.Generic;

public static class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);
	static NotificationReceived receptor;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate){
		Console.WriteLine("OneSignal: init " + appId);
		receptor = inNotificationDelegate;
	}

	public static void SendTag(string key, string value){ Console.WriteLine("OneSignal: tag " + key + " = " + value); }

	/// <summary>A notification arrives while the app is open.</summary>
	public static void Arrive(string message){ receptor?.Invoke(message, null, true); }
}
