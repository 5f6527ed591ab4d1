using UnityEngine;

/// <summary>
/// Reports the game's achievements to the platform.
/// </summary>
public class GameManager {

	public static readonly GameManager Instance = new GameManager();

	public void UnlockAchievement (string id) {
		Social.ReportProgress(id, 100.0, (bool hecho) => {});
	}
}
