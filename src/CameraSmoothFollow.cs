using UnityEngine;

/// <summary>
/// Carries the camera along the run (+x) while enabled, easing its speed toward the pace of the mode.
/// </summary>
public class CameraSmoothFollow : MonoBehaviour {

	public float Normal = 6f;
	public float Loco = 12f;
	public float Suavizado = 2f;

	private float ritmo;
	private float velocidad;

	public void Mision () {
		ritmo = Normal;
	}

	public void Insane () {
		ritmo = Loco;
	}

	public void ResLv () {
		Mision();
		LesGo();
	}

	// After a continue the camera eases in again from a standstill, at the pace it had.
	public void LesGo () {
		velocidad = 0f;
	}

	public void LesGoLv () {
		ResLv();
	}

	void Update () {
		velocidad += (ritmo - velocidad) * Suavizado * Time.deltaTime;
		Vector3 posicion = transform.position;
		posicion.x += velocidad * Time.deltaTime;
		transform.position = posicion;
	}
}
