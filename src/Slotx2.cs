using UnityEngine;

/// <summary>
/// The mission machine. Each time it comes up it draws one of the kill missions that Basenemy counts
/// (2 Raptor, 3 Creep, 4 Zombie), and from then on those kills count toward the quest.
/// </summary>
public class Slotx2 : MonoBehaviour {

	public static bool hagoQuest;
	public static int TipoMision;

	void OnEnable () {
		TipoMision = Random.Range(2, 5);
		hagoQuest = true;
	}
}
