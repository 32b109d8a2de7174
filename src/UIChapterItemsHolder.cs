/*
 * Lists the mission items of one chapter page.
 */
using UnityEngine;

public class UIChapterItemsHolder : MonoBehaviour
{
	public UIChapterMissionItem[] items;
}
