/*
 * Scrolls the first child along -right at the shared scenarioSpeed every frame and recycles
 * scenery on any trigger entry. On entry it destroys the first grandchild and instantiates a
 * random scene prefab 120 units further along x, parented under syncScene.
 */
using UnityEngine;

[System.Serializable]
public class scenarios : MonoBehaviour {
	public GameObject[] scenes = new GameObject[1];
	[HideInInspector] public GameObject selectedScenes;
	[HideInInspector] public globalVariables g;
	private int rndLast;
	
	public GameObject syncScene;
	private int sync;
	
	
	public void Start () {
		g = GameObject.Find ("globals").GetComponent( typeof(globalVariables) ) as globalVariables;
	}
	public void Update () {
		gameObject.transform.GetChild(0).gameObject.transform.position -= transform.right * g.scenarioSpeed * Time.deltaTime;
	}
	public void Rand( Vector3 pos ) {
		// Random.value is scaled by the array length and truncated; with 3 scenes, 0.5 gives index
		// 1. scenes must hold at least one prefab.
		int rnd = (int)(Random.value * scenes.Length);
		selectedScenes = Instantiate(scenes[rnd], pos + new Vector3( 120, 0, 0 ), Quaternion.identity) as GameObject;
		selectedScenes.transform.parent = syncScene.transform;
	}
	public void OnTriggerEnter (Collider other){
		// The position is read before the object is destroyed so the new scene can be placed
		// relative to it.
		var pos = gameObject.transform.GetChild(0).GetChild(0).gameObject.transform.position;
		Destroy (gameObject.transform.GetChild(0).GetChild(0).gameObject);
		Rand( pos );
	}
}
