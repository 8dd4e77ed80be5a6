/*
 * Gives a click-and-drag speed control for the first child of the "vehicles" object. Each click
 * flips m: while on, dragging sets x velocity to 25 whenever it is below 20. While off, dragging
 * caps it at 2. Update turns the toggle off once no vehicle child remains.
 */
using UnityEngine;

[System.Serializable]
public class speedometerClick : MonoBehaviour
{
    private GameObject v;
    private float vv;
    private bool m;

    void Start()
    {
        v = GameObject.Find("vehicles");
    }

    void OnMouseDown()
    {
        m = !m;
    }

    void OnMouseDrag()
    {
        if (v.transform.childCount > 0)
        {
            if (m == true && v.transform.GetChild(0).transform.rigidbody.velocity.x < 20)
            {
            Vector3 vel = v.transform.GetChild(0).transform.rigidbody.velocity;
            vel.x = 25;
            v.transform.GetChild(0).transform.rigidbody.velocity = vel;
            }
            if (m == false && v.transform.GetChild(0).transform.rigidbody.velocity.x > 2)
            {
            Vector3 vel = v.transform.GetChild(0).transform.rigidbody.velocity;
            vel.x = 2;
            v.transform.GetChild(0).transform.rigidbody.velocity = vel;
            }
        }
    }
        
    void Update()
    {
        if ( v.transform.childCount == 0 ) m=false;
    }
}
