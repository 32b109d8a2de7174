/*
 * Holds the upgrade screen's back button and title, which P_UIUpgrade reads.
 */
using UnityEngine;

public class P_UIUpgradeGetter : MonoBehaviour
{
	public MyButton btBack;
	public UILabel txtTitle;
}
