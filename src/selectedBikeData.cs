/// <summary>
/// The equipped vehicle's prefab name; null means "Bus1".
/// </summary>
public class selectedBikeData {
	public static string selectedbike;
}
