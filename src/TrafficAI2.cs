/*
 * Keeps up to twelve traffic vehicles on two roads by spawning a random prefab from
 * Resources/Traffic at a named spawn point once that point lies between 50 and 80 units ahead of
 * this object along z. Spawn point i owns slot i of generatedTraffic, which starts out holding a
 * scene object named after its index. A slot can only be filled while it holds that placeholder,
 * and a coroutine later looks a placeholder up by name again. The sample fields are per-slot flags
 * set to 2 on spawning and back to 1 at the end of each Update.
 */
using UnityEngine;
using System.Collections;

public class TrafficAI2 : MonoBehaviour
{
    /// <summary>
    /// Prefabs to choose from; Start replaces this with whatever Resources.LoadAll finds, so its
    /// length is the prefab count, not the 10 allocated.
    /// </summary>
    public GameObject[] traffic;
    /// <summary>
    /// Indices 0 to 5 are Road1SpawnPoint1 to 6, and indices 6 to 11 are Road2SpawnPoint1 to 6.
    /// </summary>
    public GameObject[] spawnPoints;
    /// <summary>
    /// Slot i holds either the placeholder scene object named i or the clone spawned at
    /// spawnPoints[i].
    /// </summary>
    public GameObject[] generatedTraffic;
    /// <summary>
    /// Prefab index chosen last time; the next pick is redrawn until it differs, so the same prefab
    /// is not spawned twice in a row.
    /// </summary>
    public int selectedRandom;
    public int sample0;
    public int sample1;
    public int sample2;
    public int sample3;
    public int sample4;
    public int sample5;
    public int sample6;
    public int sample7;
    public int sample8;
    public int sample9;
    public int sample10;
    public int sample11;
    /// <summary>
    /// A field rather than a local so the wait coroutine can read it, which it does when it
    /// resumes, not when it was started.
    /// </summary>
    public int loopingVariable;

    void Start()
    {
        traffic = new GameObject[10];
        spawnPoints = new GameObject[12];
        generatedTraffic = new GameObject[12];
        traffic = Resources.LoadAll<GameObject>("Traffic");

        for (int i = 0; i < 6; i++)
        {
            // For example, i = 0 finds Road1SpawnPoint1 and i = 5 finds Road1SpawnPoint6.
            spawnPoints[i] = GameObject.Find("Road1SpawnPoint" + (i + 1));
        }


        for (int i = 6; i < 12; i++)
        {
            // Subtracting 5 restarts the numbering at 1: i = 6 finds Road2SpawnPoint1 and i = 11
            // finds Road2SpawnPoint6.
            spawnPoints[i] = GameObject.Find("Road2SpawnPoint" + (i - 5));
        }


        for (int i = 0; i < 12; i++)
        {
            // Placeholders are found by the bare index as a name, "0" to "11"; the spawn checks
            // below compare each slot's name against these same strings.
            generatedTraffic[i] = GameObject.Find("" + i);
        }

        sample0 = 1;
        sample1 = 1;
        sample2 = 1;
        sample3 = 1;
        sample4 = 1;
        sample5 = 1;
        sample6 = 1;
        sample7 = 1;
        sample8 = 1;
        sample9 = 1;
        sample10 = 1;
        sample11 = 1;

        // Seeds the no-repeat rule, so the very first pick is never prefab 4.
        selectedRandom = 4;
    }
    void Update()
    {
        // Runs over slots 0 to 10, matching clone names, which Unity forms as the prefab name plus
        // "(Clone)".
        for (loopingVariable = 0; loopingVariable < 11; loopingVariable++)
        {
            if (generatedTraffic[loopingVariable].name == "Bus(Clone)" ||
                generatedTraffic[loopingVariable].name == "Ambulance(Clone)" ||
                generatedTraffic[loopingVariable].name == "Fall_Guy(Clone)" ||
                generatedTraffic[loopingVariable].name == "Monster_Truck(Clone)" ||
                generatedTraffic[loopingVariable].name == "Monster_Truck_OLD(Clone)" ||
                generatedTraffic[loopingVariable].name == "Police(Clone)" ||
                generatedTraffic[loopingVariable].name == "SC_Truck(Clone)" ||
                generatedTraffic[loopingVariable].name == "Truck_Cabin(Clone)" ||
                generatedTraffic[loopingVariable].name == "Truck_Container(Clone)" ||
                generatedTraffic[loopingVariable].name == "TukTuk(Clone)")
            {
                // A coroutine is started for each matching slot in every frame that the slot still
                // holds such a clone.
                StartCoroutine(wait());
            }
        }


        for (int i = 0; i < 12; i++)
        {
            // With this object at z = 100, a spawn point at z = 160 passes (150 < 160 < 180),
            // while one at z = 140 or z = 185 does not.
            if (spawnPoints[i].transform.position.z < transform.position.z + 80f)
            {
                if (spawnPoints[i].transform.position.z > transform.position.z + 50f)
                {
                    Debug.Log(spawnPoints[i]);

                    // Random.Range with int arguments excludes the upper bound, so Selector is 0
                    // to 9 and indexes traffic.
                    int Selector = Random.Range(0, 10);

                    while (Selector == selectedRandom)
                    {
                        Selector = Random.Range(0, 10);
                    }

                    selectedRandom = Selector;

                    // Each branch maps a spawn point's name to its own slot. A slot holding a
                    // clone is not filled again until a placeholder is stored back into it.
                    if (spawnPoints[i].name == "Road1SpawnPoint1")
                    {
                        if (generatedTraffic[0].name == "0" && sample0 == 1)
                        {
                            sample0 = 2;

                            // The vehicle is spawned with the spawn point's position and rotation,
                            // and the clone replaces the placeholder reference in the slot.
                            generatedTraffic[0] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road1SpawnPoint2")
                    {
                        if (generatedTraffic[1].name == "1" && sample1 == 1)
                        {
                            sample1 = 2;

                            generatedTraffic[1] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road1SpawnPoint3")
                    {
                        if (generatedTraffic[2].name == "2" && sample2 == 1)
                        {
                            sample2 = 2;

                            generatedTraffic[2] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road1SpawnPoint4")
                    {
                        if (generatedTraffic[3].name == "3" && sample3 == 1)
                        {
                            sample3 = 2;
                            generatedTraffic[3] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road1SpawnPoint5")
                    {
                        if (generatedTraffic[4].name == "4" && sample4 == 1)
                        {
                            sample4 = 2;

                            generatedTraffic[4] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road1SpawnPoint6")
                    {
                        if (generatedTraffic[5].name == "5" && sample5 == 1)
                        {
                            sample5 = 2;

                            generatedTraffic[5] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road2SpawnPoint1")
                    {
                        if (generatedTraffic[6].name == "6" && sample6 == 1)
                        {
                            sample6 = 2;

                            generatedTraffic[6] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road2SpawnPoint2")
                    {
                        if (generatedTraffic[7].name == "7" && sample7 == 1)
                        {
                            sample7 = 2;

                            generatedTraffic[7] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road2SpawnPoint3")
                    {
                        if (generatedTraffic[8].name == "8" && sample8 == 1)
                        {
                            sample8 = 2;

                            generatedTraffic[8] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road2SpawnPoint4")
                    {
                        if (generatedTraffic[9].name == "9" && sample9 == 1)
                        {
                            sample9 = 2;

                            generatedTraffic[9] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road2SpawnPoint5")
                    {
                        if (generatedTraffic[10].name == "10" && sample10 == 1)
                        {
                            sample10 = 2;

                            generatedTraffic[10] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                    else if (spawnPoints[i].name == "Road2SpawnPoint6")
                    {
                        if (generatedTraffic[11].name == "11" && sample11 == 1)
                        {
                            sample11 = 2;

                            generatedTraffic[11] = (GameObject)Instantiate(traffic[Selector], spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
                        }
                    }
                }
            }
        }

        // Unity's bool test on an object is false for a destroyed or missing object. A freshly
        // spawned clone is live, so a flag set to 2 above is back to 1 by the end of the same
        // frame.
        if (generatedTraffic[0])
        {
            sample0 = 1;
        }
        if(generatedTraffic[1])
        {
            sample1 = 1;
        }
        if (generatedTraffic[2])
        {
            sample2 = 1;
        }
        if (generatedTraffic[3])
        {
            sample3 = 1;
        }
        if (generatedTraffic[4])
        {
            sample4 = 1;
        }
        if (generatedTraffic[5])
        {
            sample5 = 1;
        }
        if (generatedTraffic[6])
        {
            sample6 = 1;
        }
        if (generatedTraffic[7])
        {
            sample7 = 1;
        }
        if (generatedTraffic[8])
        {
            sample8 = 1;
        }
        if (generatedTraffic[9])
        {
            sample9 = 1;
        }
        if (generatedTraffic[10])
        {
            sample10 = 1;
        }
        if (generatedTraffic[11])
        {
            sample11 = 1;
        }
    }

    /// <summary>
    /// Waits 0.01 s, then looks up the placeholder named after loopingVariable's value at that
    /// moment and stores it in that slot.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.01f);

        generatedTraffic[loopingVariable] = GameObject.Find("" + loopingVariable);
    }
}
