/*
 * Instantiates UI prefabs, either loaded from Resources by name or passed in, parents them under a
 * given transform, and remembers the newest instance in ojUI. desdroyUI destroys only that
 * instance, then unloads unused assets and forces a garbage collection. Load and instantiate
 * timings are logged when GameController.isLog is set.
 */
using UnityEngine;

public class UICreator
{
	private GameObject ojUI;
	public GameObject createUI(Transform parent, string UIPrefabName){
        float t = Time.realtimeSinceStartup;
		if(GameController.isLog)
		{
			Debug.Log("resouce load start time:" + t);
		}
		
		// Returns null and logs a warning when no GameObject prefab with that name exists under
		// Resources.
		Object res = Resources.Load(UIPrefabName, typeof(GameObject));
		
		if(GameController.isLog)
		{
			Debug.Log("resouce load end time:" + Time.realtimeSinceStartup + " | time:" + (Time.realtimeSinceStartup - t));
		}
		if(res == null){
			Debug.LogWarning("forget make a " + UIPrefabName + " prefab in Resources folder");
			return null;
		}
		
		
		t = Time.realtimeSinceStartup;
		if(GameController.isLog)
		{
			Debug.Log("Instantiate start time:" + t);
		}
		ojUI = GameObject.Instantiate(res) as GameObject;
        // Activates the instance and all its children before parenting it.
        ojUI.SetActiveRecursively(true);
		if(GameController.isLog)
		{
			Debug.Log("Instantiate end time:" + Time.realtimeSinceStartup + " | time:" + (Time.realtimeSinceStartup - t));
		}
		if(ojUI != null){
			ojUI.transform.parent = parent;
		}else{
			Debug.LogWarning("create " + parent.name + " UI failed");
		}
		
		
		return ojUI;
	}
	
	public GameObject createUI(Transform parent, GameObject uiPrefab){
		ojUI = GameObject.Instantiate(uiPrefab) as GameObject;
		if(ojUI != null){
			ojUI.transform.parent = parent;			
		}else{
			Debug.LogWarning("create " + parent.name + " UI failed");
		}
		return ojUI;
	}
	
	/// <summary>
	/// Each createUI call overwrites ojUI, so only the most recent instance is destroyed here.
	/// </summary>
	public void desdroyUI(){
		GameObject.Destroy(ojUI);
		ojUI = null;
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
}
