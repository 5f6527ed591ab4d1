using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the scene's pooled objects. Spawn places and activates a free one of a name, whose OnEnable then
/// re-rolls it, and RecicleAll puts them all back.
/// </summary>
public class PoolManager : MonoBehaviour {

	public List<GameObject> Piscina = new List<GameObject>();

	// Empty until the pool's Awake, so a RecicleAll that comes first has nothing to put back.
	private static List<GameObject> enEscena = new List<GameObject>();

	void Awake () {
		enEscena = Piscina;
	}

	public static void Spawn (string nombre, Vector3 posicion) {
		GameObject libre = enEscena.Find(o => o.name == nombre && !o.activeSelf);
		if(libre != null){
			libre.transform.position = posicion;
			libre.SetActive(true);
		}
	}

	public static void RecicleAll () {
		foreach(GameObject objeto in enEscena){
			objeto.SetActive(false);
		}
	}
}
