/*
 * Reads two saved integers and a saved string from PlayerPrefs in Awake, then in Start initializes
 * OneSignal and sends them, plus GestorLandia.comproAds, as string tags.
 */
using UnityEngine;
using System.Collections.Generic;

public class SendEvents : MonoBehaviour {


	 string monedas;
	 string puntosactu;
	 string pielahora;

	 string comprados;

	/// <summary>
	/// Unity runs Awake before Start, so these fields are filled before the tags are sent.
	/// </summary>
	void Awake () {

monedas = PlayerPrefs.GetInt ("Perras").ToString();
	puntosactu= PlayerPrefs.GetInt("Maricas").ToString();
	pielahora = PlayerPrefs.GetString ("MiPiel");

}
	void Start() {

	 comprados = GestorLandia.comproAds.ToString();
	
		OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
		
		OneSignal.SendTag("DineroActual", monedas);
		OneSignal.SendTag("MiPiel", pielahora);
		OneSignal.SendTag("Puntuacion", puntosactu);
		OneSignal.SendTag("AnunxCoin", comprados);
		
	}
	/// <summary>
	/// OneSignal calls this when a notification arrives; it logs the message.
	/// </summary>
	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
		print("GameControllerExample:HandleNotification");
		
		print(message);
		
		// The extra data can be null, so it is checked before any key lookup.
		if (additionalData != null) {
			if (additionalData.ContainsKey("discount")) {

			}
			
			else if (additionalData.ContainsKey("actionSelected")) {
			
			}
		}
	}
}
