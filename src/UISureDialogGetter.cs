/*
 * Holds the three buttons and the text label that UISureDialog fills in.
 */
using UnityEngine;

public class UISureDialogGetter : MonoBehaviour
{
	public GameObject btOk;
	public GameObject btCancel;
	public GameObject btCancel2;
	public UILabel txtContent;
}
