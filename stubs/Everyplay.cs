// Stand-in for the Everyplay plug-in (screen recording and sharing): it prints what it is asked. This
// machine's recorder is always ready, so a new ReadyForRecording handler is told so at once.
using System;

public static class Everyplay
{
	public static event Action<bool> ReadyForRecording { add { value(true); } remove { } }

	public static void SetMetadata(string key, object value){ Console.WriteLine("Everyplay: " + key + " = " + value); }
	public static void StartRecording(){ Console.WriteLine("Everyplay: recording"); }
	public static void StopRecording(){ Console.WriteLine("Everyplay: recording stopped"); }
	public static void ShowSharingModal(){ Console.WriteLine("Everyplay: sharing modal"); }
	public static void ShowWithPath(string path){ Console.WriteLine("Everyplay: show " + path); }
}
