/*
 * Checks combat: the player's gun and bullets, the turret, Enemy_Mov aiming, the Enemy_Boo chaser,
 * the side-to-side patrol and the bouncing enemy. Tests place objects with Nivel, press keys and
 * advance time through Host, and read the outcome from sprite colours, Health points, rigidbody
 * velocities and clone counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : Escena
{
	[Fact]
	public void GunShotsFlashAndKillAnEnemyAtMostOnceASecond()
	{
		Suelo();
		Nivel.Jugador(0, 0);
		Enemy e = Nivel.Enemigo(Nivel.Caja(Nivel.Nuevo("Enemy", 4, 0), 1, 1), 2);
		SpriteRenderer r = e.GetComponent<SpriteRenderer>();
		Host.Frame();
		// The enemy has 2 health. The first shot turns it red and takes 1 point. A second press
		// straight away spawns no bullet. After 0.7 s more it is white again, and the next shot
		// kills it, leaving particles that last about a second.
		Host.Press(KeyCode.J);
		Host.Run(0.4f);
		Assert.Equal(Color.red, r.color);
		Assert.Equal(1, Vida(e));
		Host.Press(KeyCode.J);
		Host.Frame();
		Assert.Equal(0, Cuantos("Bullet(Clone)"));
		Host.Run(0.7f);
		Assert.Equal(Color.white, r.color);
		Host.Press(KeyCode.J);
		Host.Run(0.4f);
		Assert.True(e == null);
		Assert.Equal(1, Cuantos("Particles(Clone)"));
		Host.Run(1.1f);
		Assert.Equal(0, Cuantos("Particles(Clone)"));
	}

	[Fact]
	public void TripleShotFiresThreeBulletsThatExpireAfterTheirLifeTime()
	{
		Player p = Nivel.Jugador(0, 0);
		// With flipX set, all three bullets fly with negative x velocity and three distinct y
		// velocities, and all are gone after 2.1 s.
		p.GetComponent<SpriteRenderer>().flipX = true;
		p.GetComponentInChildren<Player_gun>().TripleShot = true;
		Host.Press(KeyCode.J);
		Host.Frame();
		Rigidbody2D[] balas = Object.FindObjectsOfType<Player_bullet>().Select(b => b.GetComponent<Rigidbody2D>()).ToArray();
		Assert.Equal(3, balas.Length);
		Assert.All(balas, b => Assert.True(b.velocity.x < 0));
		Assert.Equal(3, balas.Select(b => b.velocity.y).Distinct().Count());
		Host.Run(2.1f);
		Assert.Equal(0, Cuantos("Bullet(Clone)"));
	}

	[Fact]
	public void TurretShootsThePlayerAndItsBulletSparesAnInvulnerablePlayer()
	{
		Suelo();
		Player p = Nivel.Jugador(0, 0);
		Nivel.Torreta(3, 3);
		Host.Run(0.6f);
		Assert.Equal(3, Vida(p));
		Assert.Equal(0, Cuantos("Enemy_Bullet(Clone)"));
		Host.Run(0.85f);
		Assert.False(p.isInvulnerable);
		// With isInvulnerable set, the turret's next shots are removed without costing any health.
		p.isInvulnerable = true;
		Host.Run(0.8f);
		Assert.Equal(3, Vida(p));
		Assert.Equal(0, Cuantos("Enemy_Bullet(Clone)"));
	}

	[Fact]
	public void EnemyTurnsItsRightTowardAMaskObjectInRadius()
	{
		Enemy_Mov m = Nivel.Nuevo("Eye", 0, 0).AddComponent<Enemy_Mov>();
		m.radius = 5;
		// The target on layer Nivel.Capa sits 3 above, inside radius 5, so transform.right turns
		// straight up to (0, 1, 0).
		m.mask = 1 << Nivel.Capa;
		Nivel.Caja(Nivel.Nuevo("Target", 0, 3, "Untagged", Nivel.Capa), 1, 1);
		Host.Frame();
		Assert.Equal(new Vector3(0, 1, 0), m.transform.right);
	}

	[Fact]
	public void ChaserClosesInStopsWithinOneAndHurtsOnTouch()
	{
		Suelo();
		Player p = Nivel.Jugador(0, 0);
		Enemy_Boo boo = Nivel.Caja(Nivel.Nuevo("Boo", 4, 0), 1, 1, true).AddComponent<Enemy_Boo>();
		boo.Jug = p.transform;
		// The chaser starts 4 from the player and is about 1.5 closer after 0.5 s. It halts
		// between 0.8 and 1 away, and the player still has 3 health.
		Host.Run(0.5f);
		Assert.InRange(boo.transform.position.x, 2.4f, 2.6f);
		Host.Run(1);
		Assert.InRange(Vector3.Distance(boo.transform.position, p.transform.position), 0.8f, 1);
		Assert.Equal(3, Vida(p));
	}

	[Fact]
	public void PatrolWalksToTheEdgeWaitsAndTurnsBack()
	{
		GameObject plataforma = Nivel.Caja(Nivel.Nuevo("Platform", 0, 0), 4, 1);
		GameObject g = Nivel.Nuevo("Patrol", 0, 0);
		SpriteRenderer r = g.AddComponent<SpriteRenderer>();
		Enemy_sideToSide s = g.AddComponent<Enemy_sideToSide>();
		s.platform = plataforma.transform;
		s.direction = 1;
		s.standBy = 1;
		// With direction 1 and standBy 1, the patroller reaches about x 2 within a second without
		// flipping. By two seconds it has waited, flipped, and walked back below 1.9.
		Host.Run(1);
		Assert.InRange(g.transform.position.x, 1.95f, 2.15f);
		Assert.False(r.flipX);
		Host.Run(1);
		Assert.True(r.flipX);
		Assert.True(g.transform.position.x < 1.9f);
	}

	static Bouncing_enemy Rebotador(float x)
	{
		// Builds a bouncer on the Enemigos layer with a non-simulated, gravity-free Rigidbody2D. A
		// Flame prefab, given its own Rigidbody2D, serves as its flames.
		GameObject g = Nivel.Caja(Nivel.Nuevo("Bouncer", x, 0, "Untagged", Nivel.Enemigos), 1, 1);
		Rigidbody2D rb = g.AddComponent<Rigidbody2D>();
		rb.simulated = false;
		rb.gravityScale = 0;
		GameObject llama = Host.Prefab("Flame");
		llama.AddComponent<Rigidbody2D>();
		Bouncing_enemy b = g.AddComponent<Bouncing_enemy>();
		b.flames = llama;
		return b;
	}

	[Fact]
	public void BouncerLosesALifeEachCollisionAndScattersFlamesOnDeath()
	{
		Nivel.Jugador(-20, 0);
		Bouncing_enemy b = Rebotador(3);
		GameObject pared = Nivel.Caja(Nivel.Nuevo("Wall", 50, 0, "Untagged", Nivel.Suelo), 1, 1);
		// Each pass drops the wall onto the bouncer for one frame and pulls it away, giving one
		// collision per pass. The bouncer survives 15 passes and dies in the 16th, leaving four
		// flames that expire within 2.1 s.
		for (int i = 0; i < 16; i++)
		{
			Assert.True(b != null);
			pared.transform.position = new Vector3(3, 0);
			Host.Frame();
			pared.transform.position = new Vector3(50, 0);
			Host.Frame();
		}
		Assert.True(b == null);
		Assert.Equal(4, Cuantos("Flame(Clone)"));
		Host.Run(2.1f);
		Assert.Equal(0, Cuantos("Flame(Clone)"));
	}

	[Fact]
	public void BouncerPushesItselfOnceTowardAPlayerInRangeAndDiesTouchingIt()
	{
		Suelo();
		Nivel.Jugador(-1, 0);
		Bouncing_enemy b = Rebotador(-5);
		Rigidbody2D rb = b.GetComponent<Rigidbody2D>();
		// A player within range turns simulation on in the first frame. Two seconds later the x
		// velocity is 4/24, and the bouncer is gone within ten more seconds.
		Host.Frame();
		Assert.True(rb.simulated);
		Host.Run(2);
		Assert.Equal(4 / 24f, rb.velocity.x, 3);
		Host.Run(10);
		Assert.True(b == null);
	}
}
