/*
 * Static price and level tables read by zero-based index. The cosmetic lists hold six entries each
 * except skinPrice, which holds three; playerGymUpgradeLevel holds eleven and unlockEnemyPrice
 * ten, so any index outside those ranges throws.
 */
using UnityEngine;

public class itemsPriceMenu  {

	public static int[] glovePrice = { 0, 60, 70, 100, 100, 100};
	public static int[] beardPrice = { 0, 70, 80, 100, 100, 100 };
	public static int[] moustachePrice = { 0, 60, 60, 100, 100, 100};
	public static int[] shortsPrice = { 0, 80, 80, 100, 100, 100 };
	public static int[] tattoosPrice = { 70, 70, 70, 100, 100,200 };
	public static int[] skinPrice = {0 , 150, 200 };
	public static int[] hairPrice = { 0, 70, 80, 100, 120, 120 };

	public static int[] playerGymUpgradeLevel = { 0, 10 , 20 , 30, 40, 80, 100, 150, 200, 300, 500};
	public static int[] unlockEnemyPrice = { 450, 400, 300, 200, 150, 100, 100, 70, 50, 0 };
}
