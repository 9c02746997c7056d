/// <summary>
/// The run's values, shared by the scenes.
/// </summary>
public class globalVar {
	public static float dollarValue, totalCash, bonusValue, cashCollected, totalBonus;
	public static float timeBonusValue, timebonusCollected, totaltimeBonus, dayEarningTotal;
	public static int passengerCount, totalScore;
	public static bool pickUp1, pickUp2, drop1, drop2;
}
