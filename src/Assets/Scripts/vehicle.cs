/*
 * Drives a road vehicle. Start sets its speed, start position, low centre of mass, a random engine
 * pitch base and day/night lamp cones. Each frame, Update turns touch swipes into speed changes
 * and spins the wheel meshes. It then applies keyboard motor torque, adjusts engine pitch and
 * volume, and clamps x speed to 1..25. Suspension then places the wheel meshes. brk plays a skid
 * sound and freezes the wheel spin until the touch ends.
 */
using UnityEngine;

[System.Serializable]
public class vehicle : MonoBehaviour
{
    public WheelCollider wheel1Col;
    public WheelCollider wheel2Col;
    public WheelCollider wheel3Col;

    public Transform wheel1;
    public Transform wheel2;
    public Transform wheel3;

    public float speed;
    public float maxTorque;
    public float startPos;
    public float destroyPos;
    private float getTouchY;
    private float getTouchX;
    public GameObject a;
    private float p;
    /// <summary>
    /// r multiplies the wheel spin: 1 lets the wheels turn, 0 holds them still after a hard brake.
    /// </summary>
    private int r = 1;
    private GameObject sm;
    private bool sw;
    private bool s;
    private globalVariables glob;

    void Start()
    {
        Vector3 com = transform.rigidbody.centerOfMass;
        com.y = -1f;
        transform.rigidbody.centerOfMass = com;
        Vector3 vel = rigidbody.velocity;
        vel.x = speed;
        rigidbody.velocity = vel;
        Vector3 pos = transform.position;
        pos.x = startPos;
        transform.position = pos;
        // p gives each vehicle its own engine pitch between 0.6 and 1.4.
        p = Random.Range(0.6f, 1.4f);
        glob = GameObject.Find("globals").GetComponent("globalVariables") as globalVariables;
        s = !(glob.dayTime == DayTime.day);	
        // GetComponentsInChildren includes this object itself; lamp cones are enabled only at
        // night.
        for (int i = 0; i < gameObject.GetComponentsInChildren(typeof(Transform)).Length; i++)
        {
            if ((gameObject.GetComponentsInChildren(typeof(Transform))[i] as Transform).name == "lampCone" && (gameObject.GetComponentsInChildren(typeof(Transform))[i] as Transform).renderer) (gameObject.GetComponentsInChildren(typeof(Transform))[i] as Transform).renderer.enabled = s;
        }
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                getTouchX = Input.GetTouch(0).deltaPosition.x;
                getTouchY = Input.GetTouch(0).deltaPosition.y;
                // This is a swipe mostly to the right: x moves more than 1 and more than |y|. For
                // example, a delta of (8, 2) adds 0.5, up to a cap of 25.
                if (getTouchX > 1 && getTouchX > getTouchY && -getTouchX < getTouchY)
                {
                    if (rigidbody.velocity.x <= 25)
                    {
                        // Building a new vector zeroes any y and z velocity.
                        rigidbody.velocity = new Vector3(rigidbody.velocity.x + 0.5f, 0, 0);
                    }
                    else
                    {
                        rigidbody.velocity = new Vector3(25, 0, 0);
                    }
                }
                else if (getTouchX < 1 && -getTouchX < getTouchY && getTouchX < getTouchY)
                {
                    if (rigidbody.velocity.x > speed)
                    {
                        rigidbody.velocity = new Vector3(rigidbody.velocity.x - 0.5f, 0, 0);
                    }
                    else
                    {
                        rigidbody.velocity = new Vector3(speed, 0, 0);
                    }

                }
                // This is not an else branch, so an upward swipe with x below -5 also passes the
                // check above. A delta of (-6, 10) takes 0.5 and then 2 more, calling brk only
                // while speed still exceeds the base.
                if (getTouchX < -5 && -getTouchX < getTouchY && getTouchX < getTouchY)
                {
                    if (rigidbody.velocity.x > speed)
                    {
                        rigidbody.velocity = new Vector3(rigidbody.velocity.x - 2, 0, 0);
                        brk();
                    }
                    else
                    {
                        rigidbody.velocity = new Vector3(speed, 0, 0);
                    }

                }

            }
            else
            {
                // Any touch that isn't moving lets the wheels spin again after a brake.
                r = 1;
            }

        }
        // The mesh rotates by rpm/-12 - 3 degrees per frame. For example, 120 rpm gives -13, or 0
        // when r is 0.
        wheel1.Rotate(0, 0, (wheel1Col.rpm / -12 - 3) * r);
        wheel2.Rotate(0, 0, (wheel2Col.rpm / -12 - 3) * r);
        if (wheel3) wheel3.Rotate(0, 0, (wheel3Col.rpm / -12 - 3) * r);

        // Torque scales with the horizontal axis, so it is zero when there is no keyboard or stick
        // input.
        wheel1Col.motorTorque = Input.GetAxis("Horizontal") * speed * Time.deltaTime;
        wheel2Col.motorTorque = Input.GetAxis("Horizontal") * speed * Time.deltaTime;
        if (wheel3Col) wheel3Col.motorTorque = Input.GetAxis("Horizontal") * speed * Time.deltaTime;

        // Pitch rises with x position and speed. For example, p = 1, x = 10 and vx = 5 give 1 +
        // 0.2 + 0.1 = 1.3.
        audio.pitch = p + (transform.position.x / 50) + (rigidbody.velocity.x / 50);

        // When the camera is above 4, the volume shrinks by a factor of 1.1 every frame. Otherwise
        // it climbs by 0.01 per frame while below 0.2.
        if (Camera.main.transform.position.y > 4)
        {
            audio.volume = audio.volume / 1.1f;
        }
        else
        {
            if (audio.volume < 0.2f)
            {
                audio.volume = audio.volume + 0.01f;
            }
        }
        // This runs after every speed change, so the vehicle never stops or goes past 25 along x.
        Vector3 clamped = rigidbody.velocity;
        clamped.x = Mathf.Clamp(rigidbody.velocity.x, 1, 25);
        rigidbody.velocity = clamped;
        Suspension();
    }

    /// <summary>
    /// The mesh sits at the hit distance below its collider, raised by the wheel radius, or hangs a
    /// full suspensionDistance below when airborne. The third wheel is handled only when both its
    /// parts are assigned.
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

    /// <summary>
    /// The skid sound starts only when none is playing and speed is above 10. Setting r = 0 then
    /// holds the wheel meshes still.
    /// </summary>
    public void brk()
    {
        if (a && !a.audio.isPlaying)
        {
            if (rigidbody.velocity.x > 10)
            {
                a.audio.Play();
                a.audio.pitch = Random.Range(1.0f, 1.4f);
                r = 0;
            }
        }
    }

}
