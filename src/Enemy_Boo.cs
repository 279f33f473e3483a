/*
 * Chases the Jug transform at speed units per second until within 1 unit. On trigger contact it
 * damages the player by dmg unless the player is invulnerable.
 */
using UnityEngine;

public class Enemy_Boo : MonoBehaviour {

    public Transform Jug;
    public float speed = 3;

    public int dmg = 1;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(Jug.position);  

        // LookAt aims local z at Jug, and turning -90 degrees about local y swings local x onto
        // that heading. The Translate along x then moves the object toward Jug.
        transform.Rotate(new Vector3(0, -90, 0), Space.Self);

        if(Vector3.Distance(transform.position, Jug.position) > 1)
        
            transform.Translate(new Vector3(speed * Time.deltaTime,0,0));
        
    
	}

    void OnTriggerEnter2D (Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            Debug.Log("jugad");
            Player player = coll.gameObject.GetComponent<Player>();
            if (!player.isInvulnerable)
            {
                player.Hit(dmg);

            }
        }
    }
}
