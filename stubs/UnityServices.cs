// Stand-in for Unity's services: Ads (UnityEngine.Advertisements), Analytics and In-App Purchasing.
// Each prints what it is asked; no ad is shown and no event leaves this machine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback; }

	public static class Advertisement
	{
		public static bool isSupported = true;
		/// <summary>How the ads shown from now on end, as the player lets them; null: no ad is ready. Set by the host.</summary>
		public static ShowResult? NextResult = ShowResult.Finished;

		public static bool IsReady(string placementId = null){ return NextResult != null; }

		public static void Show(string placementId = null, ShowOptions showOptions = null){
			ShowResult resultado = NextResult ?? ShowResult.Failed;
			Console.WriteLine("Advertisement: " + (placementId ?? "video") + " " + resultado);
			showOptions?.resultCallback?.Invoke(resultado);
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData){
			Console.WriteLine("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
		}
	}
}

namespace UnityEngine.Purchasing
{
	/// <summary>The game imports this namespace and calls nothing of it.</summary>
	class Nada { }
}
