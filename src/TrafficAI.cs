/*
 * Spawns random vehicle prefabs at twelve named spawn points when this object enters a road
 * trigger, and pays in-game cash when it later collides with a spawned vehicle type.
 * OnTriggerEnter runs Wait1–Wait6 for the first road's six points or Wait7–Wait12 for the second
 * road's six. Each of those rolls a prefab index into a rand field, spawns the prefab, and raises
 * the a-flag that matches the clone's tag. OnCollisionEnter consumes those flags: the first hit on
 * a flagged type clears it, shows a floating "+$" label and adds a random amount to the static
 * gameCash. A one-second flag blocks repeated spawning from back-to-back trigger entries, and
 * OnGUI scales IMGUI to a 1280x800 layout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Unity calls Start, Update, OnTriggerEnter, OnCollisionEnter and OnGUI; every other method here
/// is reached only through OnTriggerEnter, either directly or through StartCoroutine.
/// </summary>
public class TrafficAI : MonoBehaviour {
    /// <summary>
    /// Prefabs are indexed 0..9 by the rand fields. Start replaces this with everything loaded from
    /// a Resources folder named Traffic, so that folder needs at least ten prefabs or the WaitN
    /// Instantiate calls index past the end.
    /// </summary>
    public GameObject[] traffic;
    /// <summary>
    /// Indices 0–5 hold the first road's points and indices 6–11 hold the second road's; each WaitN
    /// reads one fixed index.
    /// </summary>
    public GameObject[] spawnPoints;
    public GUIStyle cash = new GUIStyle();
    /// <summary>
    /// Static, so the total is shared by every TrafficAI in the scene and is reset to zero by
    /// whichever instance runs Start.
    /// </summary>
    public static int gameCash;
    public Rect cashR;
    public GameObject scoreText;
    /// <summary>
    /// Reference resolution that OnGUI divides the real screen size by.
    /// </summary>
    private float native_width = 1280;
    private float native_height = 800;

    /// <summary>
    /// Holds the last instance spawned by the matching WaitN; each new spawn overwrites the
    /// reference without destroying the earlier object.
    /// </summary>
    public GameObject clone1;
    public GameObject clone2;
    public GameObject clone3;
    public GameObject clone4;
    public GameObject clone5;
    public GameObject clone6;
    public GameObject clone7;
    public GameObject clone8;
    public GameObject clone9;
    public GameObject clone10;
    public GameObject clone11;
    public GameObject clone12;

    /// <summary>
    /// One flag per vehicle tag, in the order Ambulance, Bus, Fall_Guy, Monster_Truck,
    /// Monster_Truck_OLD, Police, SC_Truck, Truck_Cabin, Truck_Container, TukTuk. A spawn sets the
    /// flag and the first collision with that tag clears it, so payouts are per type, not per
    /// vehicle: two spawned buses allow one payout until another bus spawns.
    /// </summary>
    public bool a1;
    public bool a2;
    public bool a3;
    public bool a4;
    public bool a5;
    public bool a6;
    public bool a7;
    public bool a8;
    public bool a9;
    public bool a10;


    /// <summary>
    /// Prefab index last rolled for each spawn point. The WaitN loops treat these as a ring, with
    /// rand1 next to rand2 and so on up to rand12, which wraps back next to rand1, and reject any
    /// roll that leaves two neighbors equal.
    /// </summary>
    public int rand1;
    public int rand2;
    public int rand3;
    public int rand4;
    public int rand5;
    public int rand6;
    public int rand7;
    public int rand8;
    public int rand9;
    public int rand10;
    public int rand11;
    public int rand12;


    /// <summary>
    /// Cooldown guard for OnTriggerEnter; it stays true for about a second after any trigger entry.
    /// </summary>
    private bool flag = false;

    void Start() {
        traffic = new GameObject[10];
        spawnPoints = new GameObject[12];

        // LoadAll returns a new array, so the ten-slot array allocated above is replaced and the
        // length becomes whatever the folder holds.
        traffic = Resources.LoadAll<GameObject>("Traffic");

        // Looks up Road1SpawnPoint1..Road1SpawnPoint6 by name. GameObject.Find returns null for a
        // missing or inactive object, and the matching WaitN would then throw when it reads
        // transform.
        for (int i = 0; i < 6; i++) {
            spawnPoints[i] = GameObject.Find("Road1SpawnPoint" + (i + 1));
        }

        for (int i = 6; i < 12; i++) {
            // i - 5 maps indices 6..11 to the names 1..6; for example, i = 6 looks up
            // Road2SpawnPoint1.
            spawnPoints[i] = GameObject.Find("Road2SpawnPoint" + (i - 5));
        }

        gameCash = 0; 
        // Seeds 100..111 are all distinct and outside the 0..9 roll range, so on the first spawns
        // a roll never matches a neighbor that has not been rolled yet.
        rand1 = 100;
        rand2 = 101;
        rand3 = 102;
        rand4 = 103;
        rand5 = 104;
        rand6 = 105;
        rand7 = 106;
        rand8 = 107;
        rand9 = 108;
        rand10 = 109;
        rand11 = 110;
        rand12 = 111;

        flag = false;

    }

    void Update() {
        // Reloads the ScoreText prefab from Resources every frame. OnCollisionEnter clones it for
        // the reward label, so it must exist in a Resources folder.
        scoreText = (GameObject)Resources.Load("ScoreText");
    }

    void OnTriggerEnter(Collider col) {
        // Only the tags NewRoad1 and NewRoad2 spawn traffic, and only while the cooldown flag is
        // false. The six calls run in order within one frame, and each reroll check sees the
        // values the earlier calls just wrote.
        if (col.gameObject.tag == "NewRoad1" && !flag) {
            Debug.Log("jjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjj");
            Wait1();
            Wait2();
            Wait3();
            Wait4();
            Wait5();
            Wait6();
        }
        else if (col.gameObject.tag == "NewRoad2" && !flag) {
            // Spawns at spawnPoints 6..11, that is, Road2SpawnPoint1..Road2SpawnPoint6.
            Wait7();
            Wait8();
            Wait9();
            Wait10();
            Wait11();
            Wait12();
        }

        // Runs for every trigger entry whatever its tag, so any entry starts a cooldown. Each
        // entry starts its own coroutine, so an earlier coroutine can clear the flag before a
        // later entry's second has passed.
        flag = true;
        StartCoroutine(wait());
    }

    IEnumerator wait() {
        // WaitForSeconds uses scaled time, so a Time.timeScale of zero keeps the cooldown active.
        yield return new WaitForSeconds(1);
        flag = false;
    }

    /// <summary>
    /// Rolls a prefab index for spawnPoints[0], spawns that prefab there, and raises the flag for
    /// the clone's tag. The int overload of Range(0, 10) excludes 10, giving 0..9.
    /// </summary>
    void Wait1() {
        rand1 = UnityEngine.Random.Range(0, 10);
        // Rerolls rand1 while any two ring neighbors are equal. Example: with rand12 = 3 and rand2
        // = 7, a roll of 3 makes rand12 == rand1, so it rolls again; a roll of 5 passes. The whole
        // ring is rechecked each time, but only rand1 changes.
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand1 = UnityEngine.Random.Range(0, 10);
        // The clone takes the spawn point's position and rotation, not the prefab's own.
        clone1 = (GameObject)Instantiate(traffic[rand1], spawnPoints[0].transform.position,
            spawnPoints[0].transform.rotation);
        // A clone whose tag is outside these ten sets no flag, so that vehicle never pays out.
        if (clone1.tag == "Ambulance")
            a1 = true;
        else if (clone1.tag == "Bus")
            a2 = true;
        else if (clone1.tag == "Fall_Guy")
            a3 = true;
        else if (clone1.tag == "Monster_Truck")
            a4 = true;
        else if (clone1.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone1.tag == "Police")
            a6 = true;
        else if (clone1.tag == "SC_Truck")
            a7 = true;
        else if (clone1.tag == "Truck_Cabin")
            a8 = true;
        else if (clone1.tag == "Truck_Container")
            a9 = true;
        else if (clone1.tag == "TukTuk")
            a10 = true;
       
    }
    /// <summary>
    /// Same steps as Wait1, applied to spawnPoints[1]; rand2's ring neighbors are rand1 and rand3.
    /// </summary>
    void Wait2() {
        rand2 = UnityEngine.Random.Range(0, 10);
        // Wait1 has just run, so rand1 is already fresh here. rand3 still holds the previous
        // first-road value, or its seed on the first trigger.
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand2 = UnityEngine.Random.Range(0, 10);
        clone2 = (GameObject)Instantiate(traffic[rand2], spawnPoints[1].transform.position,
            spawnPoints[1].transform.rotation);
        if (clone2.tag == "Ambulance")
            a1 = true;
        else if (clone2.tag == "Bus")
            a2 = true;
        else if (clone2.tag == "Fall_Guy")
            a3 = true;
        else if (clone2.tag == "Monster_Truck")
            a4 = true;
        else if (clone2.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone2.tag == "Police")
            a6 = true;
        else if (clone2.tag == "SC_Truck")
            a7 = true;
        else if (clone2.tag == "Truck_Cabin")
            a8 = true;
        else if (clone2.tag == "Truck_Container")
            a9 = true;
        else if (clone2.tag == "TukTuk")
            a10 = true;

    }
    /// <summary>
    /// Same steps as Wait1, applied to spawnPoints[2]; rand3 must differ from the fresh rand2 and
    /// the older rand4.
    /// </summary>
    void Wait3() {
        rand3 = UnityEngine.Random.Range(0, 10);
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand3 = UnityEngine.Random.Range(0, 10);
        clone3 = (GameObject)Instantiate(traffic[rand3], spawnPoints[2].transform.position,
            spawnPoints[2].transform.rotation);
        if (clone3.tag == "Ambulance")
            a1 = true;
        else if (clone3.tag == "Bus")
            a2 = true;
        else if (clone3.tag == "Fall_Guy")
            a3 = true;
        else if (clone3.tag == "Monster_Truck")
            a4 = true;
        else if (clone3.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone3.tag == "Police")
            a6 = true;
        else if (clone3.tag == "SC_Truck")
            a7 = true;
        else if (clone3.tag == "Truck_Cabin")
            a8 = true;
        else if (clone3.tag == "Truck_Container")
            a9 = true;
        else if (clone3.tag == "TukTuk")
            a10 = true;

    }
    /// <summary>
    /// Same steps as Wait1, applied to spawnPoints[3]; rand4's ring neighbors are rand3 and rand5.
    /// </summary>
    void Wait4() {
        rand4 = UnityEngine.Random.Range(0, 10);
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand4 = UnityEngine.Random.Range(0, 10);
        clone4 = (GameObject)Instantiate(traffic[rand4], spawnPoints[3].transform.position,
            spawnPoints[3].transform.rotation);
        if (clone4.tag == "Ambulance")
            a1 = true;
        else if (clone4.tag == "Bus")
            a2 = true;
        else if (clone4.tag == "Fall_Guy")
            a3 = true;
        else if (clone4.tag == "Monster_Truck")
            a4 = true;
        else if (clone4.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone4.tag == "Police")
            a6 = true;
        else if (clone4.tag == "SC_Truck")
            a7 = true;
        else if (clone4.tag == "Truck_Cabin")
            a8 = true;
        else if (clone4.tag == "Truck_Container")
            a9 = true;
        else if (clone4.tag == "TukTuk")
            a10 = true;

    }
    /// <summary>
    /// Same steps as Wait1, applied to spawnPoints[4]; rand5's ring neighbors are rand4 and rand6.
    /// </summary>
    void Wait5() {
        rand5 = UnityEngine.Random.Range(0, 10);
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand5 = UnityEngine.Random.Range(0, 10);
        clone5 = (GameObject)Instantiate(traffic[rand5], spawnPoints[4].transform.position,
            spawnPoints[4].transform.rotation);
        if (clone5.tag == "Ambulance")
            a1 = true;
        else if (clone5.tag == "Bus")
            a2 = true;
        else if (clone5.tag == "Fall_Guy")
            a3 = true;
        else if (clone5.tag == "Monster_Truck")
            a4 = true;
        else if (clone5.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone5.tag == "Police")
            a6 = true;
        else if (clone5.tag == "SC_Truck")
            a7 = true;
        else if (clone5.tag == "Truck_Cabin")
            a8 = true;
        else if (clone5.tag == "Truck_Container")
            a9 = true;
        else if (clone5.tag == "TukTuk")
            a10 = true;

    }
    /// <summary>
    /// Last spawn point of the first road (index 5). Its neighbor rand7 belongs to the second road,
    /// so the two roads' rolls constrain each other here and at the rand12/rand1 seam.
    /// </summary>
    void Wait6() {
        rand6 = UnityEngine.Random.Range(0, 10);
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand6 = UnityEngine.Random.Range(0, 10);
        clone6 = (GameObject)Instantiate(traffic[rand6], spawnPoints[5].transform.position,
            spawnPoints[5].transform.rotation);
        if (clone6.tag == "Ambulance")
            a1 = true;
        else if (clone6.tag == "Bus")
            a2 = true;
        else if (clone6.tag == "Fall_Guy")
            a3 = true;
        else if (clone6.tag == "Monster_Truck")
            a4 = true;
        else if (clone6.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone6.tag == "Police")
            a6 = true;
        else if (clone6.tag == "SC_Truck")
            a7 = true;
        else if (clone6.tag == "Truck_Cabin")
            a8 = true;
        else if (clone6.tag == "Truck_Container")
            a9 = true;
        else if (clone6.tag == "TukTuk")
            a10 = true;

    }

    /// <summary>
    /// First spawn point of the second road (index 6). Its neighbor rand6 comes from the most
    /// recent NewRoad1 trigger, or from its seed if none has happened yet.
    /// </summary>
    void Wait7() {
        rand7 = UnityEngine.Random.Range(0, 10);
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand7 = UnityEngine.Random.Range(0, 10);
        clone7 = (GameObject)Instantiate(traffic[rand7], spawnPoints[6].transform.position,
            spawnPoints[6].transform.rotation);
        if (clone7.tag == "Ambulance")
            a1 = true;
        else if (clone7.tag == "Bus")
            a2 = true;
        else if (clone7.tag == "Fall_Guy")
            a3 = true;
        else if (clone7.tag == "Monster_Truck")
            a4 = true;
        else if (clone7.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone7.tag == "Police")
            a6 = true;
        else if (clone7.tag == "SC_Truck")
            a7 = true;
        else if (clone7.tag == "Truck_Cabin")
            a8 = true;
        else if (clone7.tag == "Truck_Container")
            a9 = true;
        else if (clone7.tag == "TukTuk")
            a10 = true;

    }
    /// <summary>
    /// Same steps as Wait1, applied to spawnPoints[7]; rand8's ring neighbors are rand7 and rand9.
    /// </summary>
    void Wait8() {
        rand8 = UnityEngine.Random.Range(0, 10);
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand8 = UnityEngine.Random.Range(0, 10);
        clone8 = (GameObject)Instantiate(traffic[rand8], spawnPoints[7].transform.position,
            spawnPoints[7].transform.rotation);
        if (clone8.tag == "Ambulance")
            a1 = true;
        else if (clone8.tag == "Bus")
            a2 = true;
        else if (clone8.tag == "Fall_Guy")
            a3 = true;
        else if (clone8.tag == "Monster_Truck")
            a4 = true;
        else if (clone8.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone8.tag == "Police")
            a6 = true;
        else if (clone8.tag == "SC_Truck")
            a7 = true;
        else if (clone8.tag == "Truck_Cabin")
            a8 = true;
        else if (clone8.tag == "Truck_Container")
            a9 = true;
        else if (clone8.tag == "TukTuk")
            a10 = true;

    }
    /// <summary>
    /// Same steps as Wait1, applied to spawnPoints[8]; rand9's ring neighbors are rand8 and rand10.
    /// </summary>
    void Wait9() {
        rand9 = UnityEngine.Random.Range(0, 10);
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand9 = UnityEngine.Random.Range(0, 10);
        clone9 = (GameObject)Instantiate(traffic[rand9], spawnPoints[8].transform.position,
            spawnPoints[8].transform.rotation);
        if (clone9.tag == "Ambulance")
            a1 = true;
        else if (clone9.tag == "Bus")
            a2 = true;
        else if (clone9.tag == "Fall_Guy")
            a3 = true;
        else if (clone9.tag == "Monster_Truck")
            a4 = true;
        else if (clone9.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone9.tag == "Police")
            a6 = true;
        else if (clone9.tag == "SC_Truck")
            a7 = true;
        else if (clone9.tag == "Truck_Cabin")
            a8 = true;
        else if (clone9.tag == "Truck_Container")
            a9 = true;
        else if (clone9.tag == "TukTuk")
            a10 = true;

    }
    /// <summary>
    /// Same steps as Wait1, applied to spawnPoints[9]; rand10's ring neighbors are rand9 and
    /// rand11.
    /// </summary>
    void Wait10() {
        rand10 = UnityEngine.Random.Range(0, 10);
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand10 = UnityEngine.Random.Range(0, 10);
        clone10 = (GameObject)Instantiate(traffic[rand10], spawnPoints[9].transform.position,
            spawnPoints[9].transform.rotation);
        if (clone10.tag == "Ambulance")
            a1 = true;
        else if (clone10.tag == "Bus")
            a2 = true;
        else if (clone10.tag == "Fall_Guy")
            a3 = true;
        else if (clone10.tag == "Monster_Truck")
            a4 = true;
        else if (clone10.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone10.tag == "Police")
            a6 = true;
        else if (clone10.tag == "SC_Truck")
            a7 = true;
        else if (clone10.tag == "Truck_Cabin")
            a8 = true;
        else if (clone10.tag == "Truck_Container")
            a9 = true;
        else if (clone10.tag == "TukTuk")
            a10 = true;

    }
    /// <summary>
    /// Same steps as Wait1, applied to spawnPoints[10]; rand11's ring neighbors are rand10 and
    /// rand12.
    /// </summary>
    void Wait11() {
        rand11 = UnityEngine.Random.Range(0, 10);
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand11 = UnityEngine.Random.Range(0, 10);
        clone11 = (GameObject)Instantiate(traffic[rand11], spawnPoints[10].transform.position,
            spawnPoints[10].transform.rotation);
        if (clone11.tag == "Ambulance")
            a1 = true;
        else if (clone11.tag == "Bus")
            a2 = true;
        else if (clone11.tag == "Fall_Guy")
            a3 = true;
        else if (clone11.tag == "Monster_Truck")
            a4 = true;
        else if (clone11.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone11.tag == "Police")
            a6 = true;
        else if (clone11.tag == "SC_Truck")
            a7 = true;
        else if (clone11.tag == "Truck_Cabin")
            a8 = true;
        else if (clone11.tag == "Truck_Container")
            a9 = true;
        else if (clone11.tag == "TukTuk")
            a10 = true;

    }
    /// <summary>
    /// Index 11 closes the ring: rand12 must differ from both rand11 and rand1.
    /// </summary>
    void Wait12() {
        rand12 = UnityEngine.Random.Range(0, 10);
        while (
            rand1 == rand2 || rand2 == rand3 || rand3 == rand4 || rand4 == rand5 || rand5 == rand6 || rand6 == rand7 || rand7 == rand8 ||
            rand8 == rand9 || rand9 == rand10 || rand10 == rand11 || rand11 == rand12 || rand12 == rand1)
            rand12 = UnityEngine.Random.Range(0, 10);
        clone12 = (GameObject)Instantiate(traffic[rand12], spawnPoints[11].transform.position,
            spawnPoints[11].transform.rotation);
        // Flags are only set here, never cleared; a second spawn of a type whose flag is still
        // true changes nothing.
        if (clone12.tag == "Ambulance")
            a1 = true;
        else if (clone12.tag == "Bus")
            a2 = true;
        else if (clone12.tag == "Fall_Guy")
            a3 = true;
        else if (clone12.tag == "Monster_Truck")
            a4 = true;
        else if (clone12.tag == "Monster_Truck_OLD")
            a5 = true;
        else if (clone12.tag == "Police")
            a6 = true;
        else if (clone12.tag == "SC_Truck")
            a7 = true;
        else if (clone12.tag == "Truck_Cabin")
            a8 = true;
        else if (clone12.tag == "Truck_Container")
            a9 = true;
        else if (clone12.tag == "TukTuk")
            a10 = true;

    }

    /// <summary>
    /// Pays for hitting a spawned vehicle type. Each block needs both the other collider's tag and
    /// that type's flag. An object has one tag, so at most one block runs per call. The int
    /// Random.Range excludes its top value, so an Ambulance pays 70..99.
    /// </summary>
    void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "Ambulance" && a1) {
            a1 = false;
            int rand = UnityEngine.Random.Range(70, 100);
            // The label spawns at the hit vehicle's position. The next line resets its rotation to
            // zero, so it lines up with the world axes whatever the vehicle's heading.
            GameObject score = (GameObject) Instantiate(scoreText, col.gameObject.transform.position, col.transform.rotation);
            score.transform.eulerAngles = new Vector3(0, 0, 0);
            // Needs a TextMesh on the ScoreText prefab; without one, GetComponent returns null and
            // this line throws.
            score.GetComponent<TextMesh>().text = "+$" + rand;
            score.GetComponent<TextMesh>().fontSize = 20;
            // The delayed Destroy removes the label two seconds later.
            Destroy(score, 2);
            // Adds to the static total; for example, 250 before and a roll of 85 gives 335.
            gameCash = rand + gameCash;
        }
        if (col.gameObject.tag == "Bus" && a2) {
            a2 = false;
            // Bus pays 90..119.
            int rand = UnityEngine.Random.Range(90, 120);
            GameObject score = (GameObject)Instantiate(scoreText, col.gameObject.transform.position, col.transform.rotation);
            score.transform.eulerAngles = new Vector3(0, 0, 0);
            score.GetComponent<TextMesh>().text = "+$" + rand;
            score.GetComponent<TextMesh>().fontSize = 20;
            Destroy(score, 2);
            gameCash = rand + gameCash;
        }
        if (col.gameObject.tag == "Fall_Guy" && a3) {
            a3 = false;
            // Fall_Guy pays 40..69.
            int rand = UnityEngine.Random.Range(40, 70);
            GameObject score = (GameObject)Instantiate(scoreText, col.gameObject.transform.position, col.transform.rotation);
            score.transform.eulerAngles = new Vector3(0, 0, 0);
            score.GetComponent<TextMesh>().text = "+$" + rand;
            score.GetComponent<TextMesh>().fontSize = 20;
            Destroy(score, 2);
            gameCash = rand + gameCash;
        }
        if (col.gameObject.tag == "Monster_Truck" && a4) {
            a4 = false;
            // Both monster truck tags pay 60..79, each tracked by its own flag.
            int rand = UnityEngine.Random.Range(60, 80);
            GameObject score = (GameObject)Instantiate(scoreText, col.gameObject.transform.position, col.transform.rotation);
            score.transform.eulerAngles = new Vector3(0, 0, 0);
            score.GetComponent<TextMesh>().text = "+$" + rand;
            score.GetComponent<TextMesh>().fontSize = 20;
            Destroy(score, 2);
            gameCash = rand + gameCash;
        }
        if (col.gameObject.tag == "Monster_Truck_OLD" && a5) {
            a5 = false;
            int rand = UnityEngine.Random.Range(60, 80);
            GameObject score = (GameObject)Instantiate(scoreText, col.gameObject.transform.position, col.transform.rotation);
            score.transform.eulerAngles = new Vector3(0, 0, 0);
            score.GetComponent<TextMesh>().text = "+$" + rand;
            score.GetComponent<TextMesh>().fontSize = 20;
            Destroy(score, 2);
            gameCash = rand + gameCash;
        }
        if (col.gameObject.tag == "Police" && a6) {
            a6 = false;
            // Police pays 30..59.
            int rand = UnityEngine.Random.Range(30, 60);
            GameObject score = (GameObject)Instantiate(scoreText, col.gameObject.transform.position, col.transform.rotation);
            score.transform.eulerAngles = new Vector3(0, 0, 0);
            score.GetComponent<TextMesh>().text = "+$" + rand;
            score.GetComponent<TextMesh>().fontSize = 20;
            Destroy(score, 2);
            gameCash = rand + gameCash;
        }
        if (col.gameObject.tag == "SC_Truck" && a7) {
            a7 = false;
            // SC_Truck pays 80..119.
            int rand = UnityEngine.Random.Range(80, 120);
            GameObject score = (GameObject)Instantiate(scoreText, col.gameObject.transform.position, col.transform.rotation);
            score.transform.eulerAngles = new Vector3(0, 0, 0);
            score.GetComponent<TextMesh>().text = "+$" + rand;
            score.GetComponent<TextMesh>().fontSize = 20;
            Destroy(score, 2);
            gameCash = rand + gameCash;
        }
        if (col.gameObject.tag == "Truck_Cabin" && a8) {
            a8 = false;
            // Truck_Cabin pays 70..109.
            int rand = UnityEngine.Random.Range(70, 110);
            GameObject score = (GameObject)Instantiate(scoreText, col.gameObject.transform.position, col.transform.rotation);
            score.transform.eulerAngles = new Vector3(0, 0, 0);
            score.GetComponent<TextMesh>().text = "+$" + rand;
            score.GetComponent<TextMesh>().fontSize = 20;
            Destroy(score, 2);
            gameCash = rand + gameCash;
        }
        if (col.gameObject.tag == "Truck_Container" && a9) {
            a9 = false;
            // Truck_Container has the highest range, 100..149.
            int rand = UnityEngine.Random.Range(100, 150);
            GameObject score = (GameObject)Instantiate(scoreText, col.gameObject.transform.position, col.transform.rotation);
            score.transform.eulerAngles = new Vector3(0, 0, 0);
            score.GetComponent<TextMesh>().text = "+$" + rand;
            score.GetComponent<TextMesh>().fontSize = 20;
            Destroy(score, 2);
            gameCash = rand + gameCash;
        }
        if (col.gameObject.tag == "TukTuk" && a10) {
            a10 = false;
            // TukTuk has the lowest range, 20..49.
            int rand = UnityEngine.Random.Range(20, 50);
            GameObject score = (GameObject)Instantiate(scoreText, col.gameObject.transform.position, col.transform.rotation);
            score.transform.eulerAngles = new Vector3(0, 0, 0);
            score.GetComponent<TextMesh>().text = "+$" + rand;
            score.GetComponent<TextMesh>().fontSize = 20;
            Destroy(score, 2);
            gameCash = rand + gameCash;
        }


    }
    /// <summary>
    /// Scales IMGUI from the 1280x800 layout to the current screen. For example, 1920x1080 gives rx
    /// = 1.5 and ry = 1.35, so layouts stretch unevenly when the aspect ratios differ.
    /// </summary>
    void OnGUI() {
        // native_width is a float, so the int screen size is divided as a float and the ratio is
        // not truncated.
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;

        // The zero translation and identity rotation leave only the per-axis scale in the matrix.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
    }

}
