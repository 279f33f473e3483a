/*
 * Fires at the object named "Player" while anything on Layer is within radius, at most once per
 * fireR seconds. Each bullet starts at the gun, faces the player, travels at speed and carries
 * this gun's dmg.
 */
using UnityEngine;

public class Enemy_Gun : MonoBehaviour {
	public GameObject Enemy_Bullet;
    public static Collider2D[] Colliders;
    public float radius;
    public LayerMask Layer;
    public float fireR;
    public float nexFire;
	public float speed;
	private Vector2 direction;
	private Rigidbody2D rgBulletss;
    public int dmg;


	private void Update() {

        Colliders = Physics2D.OverlapCircleAll(transform.position, radius, Layer);

        if (Colliders.Length > 0) {

			if (Time.time > nexFire) {

				GameObject player = GameObject.Find("Player");

				if (player != null) {

					// For example, a shot at time 10 with fireR 0.5 blocks firing until after
					// 10.5.
					nexFire = Time.time + fireR;
					GameObject bullet = Instantiate(Enemy_Bullet);

					bullet.transform.position = transform.position;
					// Pointing the bullet's right axis at the player lines its sprite up with its
					// flight.
					bullet.transform.right = player.transform.position - transform.position;					

					rgBulletss = bullet.GetComponent<Rigidbody2D>();

					direction = player.transform.position - transform.position;


					//Direccion de las balas
					rgBulletss.velocity = (new Vector2(direction.normalized.x*speed,direction.normalized.y*speed));	
                    // This overwrites the bullet's own dmg so the gun sets the damage.
                    bullet.GetComponent<Enemy_Bulletss>().dmg = dmg;

				}
			}
		}
	}

}
