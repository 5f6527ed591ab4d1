// Stand-in for the Android share plug-in (StuckPixel.SPAndroidShare): it prints what would be shared.
using System;

namespace StuckPixel
{
	public static class SPAndroidShare
	{
		public static void ShareScreenshot(string title, string text, bool chooser){
			Console.WriteLine("Share: screenshot \"" + title + "\" \"" + text + "\"");
		}
	}
}
