// Stand-in for the Umeng analytics SDK (Umeng.GA): each event is written as one line with Debug.Log and sent nowhere.
using UnityEngine;

namespace Umeng
{
	public static class GA
	{
		public enum BonusSource { 玩家赠送 }

		public static void StartLevel(string level) => Debug.Log("GA StartLevel " + level);
		public static void FinishLevel(string level) => Debug.Log("GA FinishLevel " + level);
		public static void FailLevel(string level) => Debug.Log("GA FailLevel " + level);
		public static void Use(string item, int amount, double price) => Debug.Log($"GA Use {item} {amount} {price}");
		public static void Bonus(string item, int amount, double price, BonusSource source) => Debug.Log($"GA Bonus {item} {amount} {price} {source}");
	}
}
