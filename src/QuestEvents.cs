/// <summary>
/// Progress of the mission in play: the kills of the type that Slotx2 drew.
/// </summary>
public class QuestEvents {

	public static int CuantosQuestDone;
}
