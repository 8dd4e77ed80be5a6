/*
 * Moves a train locomotive sideways at the shared train speed plus the scenario speed. At start,
 * it shows or hides lamp cones to match day or night.
 */
using UnityEngine;

[System.Serializable]
public class train : MonoBehaviour {
    private changeTrain spd;
    bool d;
    private globalVariables glob;
    
    void Start(){
        Vector3 com = transform.rigidbody.centerOfMass;
        com.y=-0.1f;
        transform.rigidbody.centerOfMass = com;
        spd = GameObject.Find("trains").GetComponent("changeTrain") as changeTrain;
        glob = GameObject.Find("globals").GetComponent("globalVariables") as globalVariables;
        // d is true at night, so lamp cones are visible only then.
        d=!(glob.dayTime==DayTime.day);
        if (transform.childCount>0){
            // Scans every GameObject in the scene, not just this train's children, for anything
            // named "lampCone".
            GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
            for (int i=0;i<objects.Length;i++){
                if (objects[i] && objects[i].name=="lampCone" && objects[i].renderer) objects[i].renderer.enabled=d;
            }
        }
    }
    
    void Update () {
        // The train moves along -right by (trainSpeed + scenarioSpeed) units per second.
        transform.position -= transform.right * (spd.trainSpeed+glob.scenarioSpeed) * Time.deltaTime;
    }
      
}
