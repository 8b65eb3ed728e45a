/// <summary>
/// Static outcome of the last level: whether it was won, and the reason it was lost.
/// </summary>
public class GameData
{
	public static bool levelWon;
	public static string reasonToLose;
}
