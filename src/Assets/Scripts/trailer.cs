/*
 * Keeps a trailer attached behind the truck that is its grandparent in the hierarchy. Each frame
 * it copies that truck's first wheel's z-rotation onto its own wheel meshes, then places the
 * meshes on their colliders. It then pins its x position to the truck's x minus offset. Start must
 * run before Update, because Update reads the truck and its wheel from there.
 */
using UnityEngine;

[System.Serializable]
public class trailer : MonoBehaviour
{
    public WheelCollider wheel1Col;
    public WheelCollider wheel2Col;
    public WheelCollider wheel3Col;

    public Transform wheel1;
    public Transform wheel2;
    public Transform wheel3;

    public float speed;
    private float roadSpeed;
    private GameObject truck;
    private Transform w;
    public float offset;
    public float addDestroyPos;

    void Start()
    {
        // Lowering the centre of mass to y = -1 makes the rigidbody harder to tip over.
        Vector3 com = transform.rigidbody.centerOfMass;
        com.y = -1f;
        transform.rigidbody.centerOfMass = com;
        roadSpeed = (GameObject.Find("globals").GetComponent(typeof(globalVariables)) as globalVariables).scenarioSpeed;
        // Assumes the trailer sits two levels below an object that carries a vehicle component, or
        // the next line fails.
        truck = transform.parent.parent.gameObject;
        w = (truck.GetComponent(typeof(vehicle)) as vehicle).wheel1;
    }

    void Update()
    {
        // The wheels take the truck wheel's z-angle rather than spinning on their own, so both
        // sets turn in step.
        wheel1.eulerAngles = new Vector3(0, 0, w.eulerAngles.z);
        wheel2.eulerAngles = new Vector3(0, 0, w.eulerAngles.z);
        if (wheel3)
        {
            wheel3.eulerAngles = new Vector3(0, 0, w.eulerAngles.z);
        }
        Suspension();
        if (truck)
        {
            // Only x is overwritten, so suspension and physics still move y and z.
            Vector3 pos = transform.position;
            pos.x = truck.transform.position.x - offset;
            transform.position = pos;
        }
    }

    /// <summary>
    /// With ground contact, each wheel mesh sits at the hit distance below its collider, raised by
    /// the radius so its rim touches the ground. For example, a hit 1.2 away with radius 0.4 puts
    /// the mesh 0.8 below. Without contact, it hangs a full suspensionDistance below. A third wheel
    /// is handled only when both its collider and its mesh are assigned.
    /// </summary>
    public void Suspension()
    {
        Vector3 wheelPosition;
        WheelHit hit;
        if (wheel1Col.GetGroundHit(out hit))
            wheelPosition = wheel1Col.transform.position - transform.up * Vector3.Distance(hit.point, wheel1Col.transform.position) + transform.up * wheel1Col.radius;
        else
            wheelPosition = wheel1Col.transform.position - wheel1Col.transform.up * wheel1Col.suspensionDistance;

        wheel1.position = wheelPosition;
        if (wheel2Col.GetGroundHit(out hit))
            wheelPosition = wheel2Col.transform.position - transform.up * Vector3.Distance(hit.point, wheel2Col.transform.position) + transform.up * wheel2Col.radius;
        else
            wheelPosition = wheel2Col.transform.position - wheel2Col.transform.up * wheel2Col.suspensionDistance;

        wheel2.position = wheelPosition;

        if (wheel3Col && wheel3)
        {
            if (wheel3Col.GetGroundHit(out hit))
                wheelPosition = wheel3Col.transform.position - transform.up * Vector3.Distance(hit.point, wheel3Col.transform.position) + transform.up * wheel3Col.radius;
            else
                wheelPosition = wheel3Col.transform.position - wheel3Col.transform.up * wheel3Col.suspensionDistance;
            wheel3.position = wheelPosition;
        }
    }
}
