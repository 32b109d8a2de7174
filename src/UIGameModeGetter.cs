/*
 * Holds the four buttons that UIGameMode enables and compares clicks against.
 */
using UnityEngine;

public class UIGameModeGetter : MonoBehaviour
{
	public MyButton btCareer;
	public MyButton btEndlessG;
	public MyButton btEndlessH;
	public MyButton btEndlessGH;
}
