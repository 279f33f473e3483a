/*
 * Shop trigger that sells the player an upgrade on entry, paid from the Kb field of the player's
 * Player component. Each bool flag offers an item at a price: a heart for 5 while health is under
 * 4, triple shot for 15, a faster gun for 5, dash for 10. A heart purchase falls through to the
 * later checks; buying any other item disables this component and returns, and otherwise it is
 * disabled for three seconds.
 */
using System.Collections;
using UnityEngine;

public class Shop : MonoBehaviour
{
	private void Start()
	{
		this.player = GameObject.FindGameObjectWithTag("Player");
	}

	private void Update()
	{
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Unity still sends trigger messages to disabled components, so this check is what makes
        // the cooldown and the disabling after a purchase take effect.
        if (!this.enabled || !other.CompareTag("Player"))
        {
            return;
        }
        if (this.Hearts && this.Kb >= 5 && this.player.GetComponent<Health>().healthPoints<4)
        {
            this.Kb -= 5;
            this.player.GetComponent<Health>().healthPoints++;
     
           
           
        }
        if (this.TripleGun && this.Kb >= 15)
		{
			this.Kb -= 15;
			this.player.transform.GetComponentInChildren<Player_gun>().TripleShot = true;
			base.gameObject.GetComponent<Shop>().enabled = false;
			return;
		}
		if (this.VelGun && this.Kb >= 5)
		{
			this.Kb -= 5;
			this.player.transform.GetComponentInChildren<Player_gun>().sec = 0.5f;
			base.gameObject.GetComponent<Shop>().enabled = false;
			return;
		}
		if (this.Dash && this.Kb >= 10)
		{
			this.Kb -= 10;
			this.player.GetComponent<Movimiento>().dash = true;
			base.gameObject.GetComponent<Shop>().enabled = false;
			return;
		}
		base.StartCoroutine(this.EnableComponent());
		print(Kb);
	}

	private IEnumerator EnableComponent()
	{
		base.gameObject.GetComponent<Shop>().enabled = false;
		yield return new WaitForSeconds(3f);
		base.gameObject.GetComponent<Shop>().enabled = true;
	}
    public bool Hearts;
    public bool TripleGun;
    public bool VelGun;
    public bool Dash;
    private GameObject player;
	// The player's own currency, spent by each purchase.
	private int Kb
	{
		get { return this.player.GetComponent<Player>().Kb; }
		set { this.player.GetComponent<Player>().Kb = value; }
	}
}
