using UnityEngine;

/// <summary>
/// Turns the light beside it from its start colour toward night while a run is on.
/// </summary>
public class CambioMiClima : MonoBehaviour {

	public Color Noche = new Color(20f/255f,24f/255f,60f/255f,1f);
	public float Duracion = 120f;

	private Light suLuz;
	private Color inicio;
	private float avance;

	void Awake () {
		suLuz = GetComponent<Light>();
		inicio = suLuz.color;
	}

	void Update () {
		if(GestorLandia.Jugando){
			avance += Time.deltaTime / Duracion;
			suLuz.color = Color.Lerp(inicio, Noche, avance);
		}
	}

	public void Restart () {
		avance = 0f;
		suLuz.color = inicio;
	}
}
