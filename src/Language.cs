/*
 * Maps label keys to fixed English text. Get indexes the dictionary directly, so an unknown key
 * throws KeyNotFoundException rather than returning null.
 */
using System.Collections.Generic;

/// <summary>
/// The text of each label key, in English.
/// </summary>
public class Language {

	private static readonly Dictionary<string, string> textos = new Dictionary<string, string> {
		{ "CONTIVIDE", "Continue with a video" },
		{ "PLAY", "Play" },
		{ "INSANE", "Insane" },
		{ "MISIO", "Missions" },
		{ "MORE", "Get more coins" },
		{ "INFOQ", "Watch a video to play the mission" },
		{ "SHOOTY", "Try our other game and get 200 coins" },
		{ "COMPRA", "Buy" },
		{ "VEVIDEO", "Watch a video" },
		{ "SAVE", "SAVE " },
		{ "RESTART", "RESTART" }
	};

	public static string Get (string clave) {
		return textos[clave];
	}
}
