/*
 * Sets the velocity from the input axes times walkSpeed on each physics step. Lerp clamps its
 * factor of 2 to 1, so it returns the input times speed unchanged.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public float walkSpeed;
	Rigidbody2D rigidbody;

	// Use this for initialization
	void Start () {
		rigidbody = GetComponent<Rigidbody2D>();
	}
	
	void FixedUpdate () {
		rigidbody.velocity = new Vector2(Mathf.Lerp(0,Input.GetAxis("Horizontal")*walkSpeed,2),Mathf.Lerp(0,Input.GetAxis("Vertical")*walkSpeed,2));
	}
}
