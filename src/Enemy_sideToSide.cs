/*
 * Patrols a platform by alternating two coroutines. Move steps 0.1 units per frame until the
 * distance from the platform's centre reaches half its width minus Offset. Stand then waits,
 * reverses direction, flips the sprite and restarts Move.
 */
using System.Collections;
using UnityEngine;

public class Enemy_sideToSide : MonoBehaviour {

	public Transform platform;
	public int direction;
	public int standBy;
	public float Offset;

	private float radius;
	private SpriteRenderer flip;
	// Use this for initialization
	void Start () {
		radius = platform.GetComponent<Collider2D>().bounds.size.x/2;
		flip = GetComponent<SpriteRenderer>();
		StartCoroutine(Move());
	}
	
	private IEnumerator Move()
	{
		// The do-while takes at least one step before testing. After a reversal this lets the
		// enemy leave the edge zone instead of stopping at once.
		do
		{
			transform.position += new Vector3 (0.1f,0,0)* direction;
			yield return null;
		}while(Vector2.Distance(transform.position,platform.position)<(radius-Offset));

		StartCoroutine(Stand());

		yield return null;

	}

	private IEnumerator Stand()
	{
		// Waits standBy*24 frames, for example 48 frames when standBy is 2.
		for(int i=0;i<standBy*24;i++)
		{
			yield return null;
		}

		direction *= -1;
		flip.flipX = !flip.flipX;
		StartCoroutine(Move());

		yield return null;
	}

}
