/*
 * Holds the four buttons that UIMainMenu's click handler compares against.
 */
using UnityEngine;

public class UIMainMenuGetter : MonoBehaviour
{
	public MyButton btPlay;
	public MyButton btStore;
	public MyButton btSetting;
	public MyButton btDailyBonus;
}
