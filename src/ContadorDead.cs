/// <summary>
/// Kill counts by enemy type, raised by Basenemy.
/// </summary>
public class ContadorDead {

	public static int cuantosCreeps;
	public static int cuantosLolos;
	public static int cuantosRapto;
}
