using UnityEngine;

/// <summary>
/// The player's coins. They are read from "Perras" once per run of the app, since the static survives
/// a scene reload, and kept in "Perras" whenever they change.
/// </summary>
public class Monedero : MonoBehaviour {

	public static int m_cmonedas;
	private static bool cargado;

	void Awake () {
		if(!cargado){
			m_cmonedas = PlayerPrefs.GetInt("Perras");
			cargado = true;
		}
	}

	void Update () {
		if(m_cmonedas != PlayerPrefs.GetInt("Perras")){
			PlayerPrefs.SetInt("Perras", m_cmonedas);
		}
	}
}
