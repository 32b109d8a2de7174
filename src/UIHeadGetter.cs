/*
 * Holds the label that UIHead writes the money amount into.
 */
using UnityEngine;

public class UIHeadGetter : MonoBehaviour
{
	public UILabel txtMoney;
}
