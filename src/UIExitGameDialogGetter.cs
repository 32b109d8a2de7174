/*
 * References the exit dialog's three buttons, the no-ads frame, and the title and bottom blocks
 * with their two anchor pairs.
 */
using UnityEngine;

public class UIExitGameDialogGetter : MonoBehaviour {
	
	public MyButton btOk;
	public MyButton btCancel;
	public MyButton btMoregames;
    public GUITexture imgNoAdsFrame;
    public Transform title;
    public Transform posTitle1;
    public Transform posTitle2;
    public Transform bottom;
    public Transform posBottom1;
    public Transform posBottom2;
}
