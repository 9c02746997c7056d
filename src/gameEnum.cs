/// <summary>
/// PlayerPrefs key names. The bus keys are the ones under which car_selection records a bought
/// vehicle.
/// </summary>
public class gameEnum {
	public const string NoAds = "NoAds";
	public const string Bus2unlocked = "carBuy2";
	public const string Bus3unlocked = "carBuy3";
	public const string Bus4unlocked = "carBuy4";
	public const string Bus5unlocked = "carBuy5";
	public const string gplusclicked = "gplusclicked";
	public const string LevelsUnlocked = "LevelsUnlocked";
}
