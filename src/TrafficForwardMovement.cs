/*
 * Drives a traffic car forward with rear-wheel motor torque that rises in steps with the player's
 * speed, read each frame from the Player's CarBasicControlling. It brakes the car when a car's
 * rear is within 5 units ahead.
 */
using UnityEngine;

public class TrafficForwardMovement : MonoBehaviour
{
    public WheelCollider WheelFL;
    public WheelCollider WheelFR;
    public WheelCollider WheelRL;
    public WheelCollider WheelRR;
    public float carSpeed;
    public float maxRaceTorque;
    public float maxBrakeTorque;
    private bool IsMoving;

    void Start()
    {
        maxRaceTorque = 10f;
        maxBrakeTorque = 1f;
        // A lowered centre of mass and frozen rotation keep the car from tipping or spinning.
        rigidbody.centerOfMass = new Vector3(0,-0.5f,0);
        rigidbody.freezeRotation=true;
        IsMoving = true;
        carSpeed = GameObject.FindGameObjectWithTag("Player").GetComponent<CarBasicControlling>().currentSpeed;
    }

    void Update()
    {
        carSpeed = GameObject.FindGameObjectWithTag("Player").GetComponent<CarBasicControlling>().currentSpeed;
        // Race runs before the bands below are chosen, so a new torque reaches the wheels on the
        // next frame.
        Race();
        // The bounds are strict: speed 80 gives 12, while exactly 75, 85 or 100 matches no band
        // and keeps the last torque.
        if (carSpeed > 49f && carSpeed < 75f)
        {
            maxRaceTorque = 10f;
        }
        if (carSpeed > 75f && carSpeed < 85f)
        {
            maxRaceTorque = 12f;
        }
        if (carSpeed > 85f && carSpeed < 100f)
        {
            maxRaceTorque = 15f;
        }
        if (carSpeed > 100f && carSpeed <150f)
        {
            maxRaceTorque = 17f;
        }
        RaycastHit hit;
     // The ray starts 0.5 units up and points along world z, not along the car's own forward
     // direction.
     if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 0.5f,transform.position.z), Vector3.forward, out hit, 5))
        {
     if (hit.collider.tag == "TrafficBack" || hit.collider.tag=="PlayerBack")
     {
         maxRaceTorque = 10f;
         // Race lets go of the brakes again in a frame with no car close ahead.
         maxBrakeTorque = 10f;
         Brake();
     }
      }

     // Clamps the height so the car never sits below y = 1.56.
     if (transform.position.y < 1.56f) 
     {
         transform.position = new Vector3(transform.position.x, 1.56f, transform.position.z);
     }

     }



    void Race()
    {
        WheelRL.motorTorque = maxRaceTorque;
        WheelRR.motorTorque = maxRaceTorque;
        WheelRL.brakeTorque = 0f;
        WheelRR.brakeTorque = 0f;

    }

    void Brake()
    {
        WheelRL.brakeTorque = maxBrakeTorque;
        WheelRR.brakeTorque = maxBrakeTorque;
    }

}
