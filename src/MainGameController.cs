public class MainGameController
{
	public static bool gameIsFinished;
}
