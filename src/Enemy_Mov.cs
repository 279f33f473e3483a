/*
 * Turns the object to face the first collider on mask within radius. It does this by setting its
 * right axis, with z zeroed so the turn stays in the 2D plane.
 */
using UnityEngine;

public class Enemy_Mov : MonoBehaviour {

    public float radius;
    public Collider2D collider;
    public LayerMask mask;
    private Transform player;
	
	// Update is called once per frame 
	void Update () {
        collider = Physics2D.OverlapCircle(transform.position, radius, mask);

        if (collider)
        {
            player = collider.transform;
            Vector3 forward = player.transform.position - transform.position;
            transform.right = new Vector3(forward.x,forward.y,0);
        }
	}
}
