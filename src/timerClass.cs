/// <summary>
/// Whether the level's timer runs.
/// </summary>
public class timerClass {
	public static bool timeStarted;
}
