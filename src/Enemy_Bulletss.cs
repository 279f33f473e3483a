/*
 * Acts as a bullet. Each frame it looks for any collider on Layer within radius. On a hit it
 * damages a non-invulnerable player by dmg and then destroys itself, whatever it touched.
 */
using UnityEngine;

public class Enemy_Bulletss : MonoBehaviour {
    /// <summary>
    /// The field is static, so all bullets share it, but each Update overwrites it before reading
    /// it.
    /// </summary>
    static Collider2D Collider;
    public LayerMask Layer;
    public float radius;
    public int dmg;


    private void Update()
    {
        Collider = Physics2D.OverlapCircle(transform.position, radius, Layer);

        if (Collider)
        {
            if (Collider.gameObject.tag == "Player")
            {
                Player player = Collider.gameObject.GetComponent<Player>();
                if (!player.isInvulnerable)
                {
                    player.Hit(dmg);
                }
                
            }
            Destroy(this.gameObject);
        }
    }
}
