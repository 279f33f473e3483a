/*
 * Checks the player: running, jumping, a dash that works only once bought, the top-down
 * PlayerControl, the heart display and blinking while invulnerable, death with a restart of
 * Level_1, and the shop. Tienda sets up a purchase, and Jugador looks up whichever Player exists
 * now, because a restart or Host.Reset replaces it.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : Escena
{
	[Fact]
	public void PlayerRunsJumpsAndDashesOnlyOnceBought()
	{
		Suelo();
		Player p = Nivel.Jugador(0, 0);
		// A full right axis for one second moves the player about 5. Space lifts it above y 1
		// within 0.3 s. LeftShift does nothing until dash is set, and after that it carries the
		// player more than 2 further.
		Host.Axis("Horizontal", 1);
		Host.Run(1);
		Assert.InRange(p.transform.position.x, 4.5f, 5.5f);
		Host.Axis("Horizontal", 0);
		Host.Press(KeyCode.Space);
		Host.Run(0.3f);
		Assert.True(p.transform.position.y > 1);
		Host.Run(2);
		float x = p.transform.position.x;
		Host.Press(KeyCode.LeftShift);
		Host.Run(0.5f);
		Assert.Equal(x, p.transform.position.x, 3);
		p.GetComponent<Movimiento>().dash = true;
		Host.Press(KeyCode.LeftShift);
		Host.Run(0.5f);
		Assert.True(p.transform.position.x > x + 2);
	}

	[Fact]
	public void TopDownControlSetsVelocityFromBothAxes()
	{
		GameObject g = new GameObject();
		Rigidbody2D rb = g.AddComponent<Rigidbody2D>();
		rb.gravityScale = 0;
		g.AddComponent<PlayerControl>().walkSpeed = 3;
		Host.Axis("Horizontal", 1);
		Host.Axis("Vertical", -0.5f);
		Host.Frame();
		// The velocity is walkSpeed times each axis: (3 × 1, 3 × -0.5) = (3, -1.5).
		Assert.Equal(new Vector2(3, -1.5f), rb.velocity);
	}

	[Fact]
	public void HeartsAreCappedAtFourAndAHitBlinksWhileInvulnerable()
	{
		Player p = Nivel.Jugador(0, 0);
		Host.Frame();
		Assert.Equal(4, Corazones);
		// Raising health past four still reads 4. A 2-point hit leaves 2 hearts and blinks alpha
		// to 0 within 48 frames, after which invulnerability has ended and alpha is 255.
		p.GetComponent<Health>().healthPoints++;
		Assert.Equal(4, Vida(p));
		p.Hit(2);
		Host.Frame();
		Assert.Equal(2, Corazones);
		Assert.True(p.isInvulnerable);
		SpriteRenderer r = p.GetComponent<SpriteRenderer>();
		bool blinked = false;
		for (int i = 0; i < 48; i++)
		{
			Host.Frame();
			blinked |= r.color.a == 0;
		}
		Assert.True(blinked);
		Assert.False(p.isInvulnerable);
		Assert.Equal(255, r.color.a);
		p.Hit(5);
		Host.Frame();
		Assert.Equal(0, Corazones);
	}

	[Fact]
	public void DeathFadesToBlackAndRestartsLevel1()
	{
		// Registering Level_1 under its name lets the restart rebuild it. After a 4-point hit the
		// death flag is set and the Fader is partway faded at 4.5 s. By 6.5 s a new Player has 4
		// hearts and the Fader is gone.
		Host.scenes["Level_1"] = Nivel.Level_1;
		Nivel.Level_1();
		Host.Frame();
		Player p = UnityEngine.Object.FindObjectOfType<Player>();
		p.Hit(4);
		Assert.True(p.GetComponent<Animator>().GetBool("isdeath"));
		Assert.True(p.isInvulnerable);
		Host.Run(4.5f);
		Assert.InRange(GameObject.Find("Fader").GetComponent<SpriteRenderer>().color.a, 0.1f, 0.9f);
		Host.Run(2);
		Assert.True(p == null);
		Assert.True(UnityEngine.Object.FindObjectOfType<Player>() != null);
		Assert.Equal(4, Corazones);
		Assert.True(GameObject.Find("Fader") == null);
	}

	static Shop Tienda(int kb, Action<Shop> elige)
	{
		Player p = Nivel.Jugador(0, 0);
		Shop s = Nivel.Caja(Nivel.Nuevo("Shop", 5, 0), 2, 2, true).AddComponent<Shop>();
		Nivel.Caja(Nivel.Nuevo("Rock", 6.4f, 0), 1, 1);
		elige(s);
		Host.Frame();
		p.Kb = kb;
		p.GetComponent<Health>().healthPoints = 3;
		p.transform.position = new Vector3(5, 0);
		Host.Frame();
		return s;
	}

	static Player Jugador => UnityEngine.Object.FindObjectOfType<Player>();

	[Fact]
	public void ShopSellsEachUpgradeAtItsPrice()
	{
		// Hearts uses up all 5 Kb. Each of the other amounts is enough for its item: 15 for
		// TripleGun, 5 for VelGun, which sets sec to 0.5, and 10 for Dash. The shop is disabled
		// within 3.1 s.
		Tienda(5, s => s.Hearts = true);
		Assert.Equal(4, Vida(Jugador));
		Assert.Equal(4, Corazones);
		Assert.Equal(0, Jugador.Kb);
		Host.Reset();
		Tienda(15, s => s.TripleGun = true);
		Assert.True(Jugador.GetComponentInChildren<Player_gun>().TripleShot);
		Host.Reset();
		Tienda(5, s => s.VelGun = true);
		Assert.Equal(0.5f, Jugador.GetComponentInChildren<Player_gun>().sec);
		Host.Reset();
		Shop shop = Tienda(10, s => s.Dash = true);
		Assert.True(Jugador.GetComponent<Movimiento>().dash);
		Host.Run(3.1f);
		Assert.False(shop.enabled);
	}

	[Fact]
	public void ShopThatSellsNothingGoesQuietForThreeSeconds()
	{
		// With 14 Kb, TripleGun is not bought but health reaches 4. The shop is disabled, then
		// enabled again after 3.1 s.
		Shop shop = Tienda(14, s => s.TripleGun = s.Hearts = true);
		Assert.False(Jugador.GetComponentInChildren<Player_gun>().TripleShot);
		Assert.Equal(4, Vida(Jugador));
		Assert.False(shop.enabled);
		Host.Run(3.1f);
		Assert.True(shop.enabled);
	}
}
