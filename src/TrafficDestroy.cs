/*
 * Keeps this trigger 30 units behind the Player-tagged object along z, finding the player by tag
 * again each frame. It destroys any traffic vehicle that enters it, judged by its tag.
 */
using UnityEngine;

public class TrafficDestroy : MonoBehaviour
{
    public GameObject player;

    void Start()
    {
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z - 30f);
    }

    void OnTriggerEnter(Collider other)
    {
        // Only these ten vehicle tags are destroyed; the player and anything else are left alone.
        if (other.gameObject.tag == "Ambulance" ||other.gameObject.tag == "Bus" ||other.gameObject.tag == "Fall_Guy" ||other.gameObject.tag == "Monster_Truck" ||other.gameObject.tag == "Monster_Truck_OLD" ||other.gameObject.tag == "Police" ||other.gameObject.tag == "SC_Truck" ||other.gameObject.tag == "Truck_Cabin" ||other.gameObject.tag == "Truck_Container" ||other.gameObject.tag == "TukTuk")
        {
            Debug.Log("ttttttttt");

            Destroy(other.gameObject);
        }
    }
}
