using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : Escena
{
	[Fact]
	public void PlayerInTheTriggerWakesAMiniBossThatRepeatsItsSpawnAttack()
	{
		Boss_behavior b = Nivel.Jefe(5, 3, false, 10);
		Activeboss a = Nivel.Caja(Nivel.Nuevo("BossTrigger", 0, 0), 2, 2, true).AddComponent<Activeboss>();
		a.Boss = b;
		Nivel.Jugador(0, 0);
		// After one second the trigger has switched itself off but no minion exists yet. The first
		// minion appears within the next 0.1 s, and the later counts of 3 and 4 show the spawn
		// attack repeating.
		Host.Run(1);
		Assert.Equal(0, Cuantos("Minion(Clone)"));
		Assert.False(a.enabled);
		Host.Run(0.1f);
		Assert.Equal(1, Cuantos("Minion(Clone)"));
		Host.Run(1.2f);
		Assert.Equal(3, Cuantos("Minion(Clone)"));
		Host.Run(1.5f);
		Assert.Equal(4, Cuantos("Minion(Clone)"));
	}

	[Fact]
	public void FireAttackShootsTenFlameVolleysEachInterval()
	{
		Boss_behavior b = Nivel.Jefe(0, 3, false, 10);
		// In these tests middleBoss 1 leads to Fire clones and 2 to the bomb sweep.
		b.middleBoss = 1;
		b.ActiveBoss();
		// Ten flames after 1.1 s and twenty after one more second, so each interval fires one
		// volley of ten.
		Host.Run(1.1f);
		Assert.Equal(10, Cuantos("Fire(Clone)"));
		Host.Run(1);
		Assert.Equal(20, Cuantos("Fire(Clone)"));
	}

	[Fact]
	public void BombAttackSweepsDroppingFourBombsAndReturns()
	{
		Boss_behavior b = Nivel.Jefe(0, 3, false, 10);
		b.middleBoss = 2;
		b.ActiveBoss();
		// The boss is at x 4 after five seconds. Two seconds later it has dropped four bombs and
		// moved back past zero, and after another 4.2 s it is at x 0 again.
		Host.Run(5);
		Assert.Equal(4, b.transform.position.x, 3);
		Host.Run(2.1f);
		Assert.Equal(4, Cuantos("Bomb(Clone)"));
		Assert.True(b.transform.position.x < 0);
		Host.Run(4.2f);
		Assert.Equal(0, b.transform.position.x, 3);
	}

	[Fact]
	public void BossHitsShrinkTheBarChangeStagesAndKillIt()
	{
		Boss_behavior b = Nivel.Jefe(0, 3, true, 250);
		Host.Frame();
		Enemy e = b.GetComponent<Enemy>();
		SpriteRenderer r = b.GetComponent<SpriteRenderer>();
		Scrollbar bar = GameObject.Find("BossBar").GetComponent<Scrollbar>();
		// The hits add up to 250: 24, then 1, 195 and 30. After the first hit the bar reads 1 -
		// 1/250 and the sprite flashes red with no stage sprite yet. One more point shows stage 0,
		// 195 more show stage 1, and the last 30 kill the boss.
		e.hit(24);
		Assert.Equal(1 - 1 / 250f, bar.size, 5);
		Assert.Equal(Color.red, r.color);
		Assert.Null(r.sprite);
		e.hit(1);
		Assert.Same(b.bossStages[0], r.sprite);
		e.hit(195);
		Assert.Same(b.bossStages[1], r.sprite);
		e.hit(30);
		Host.Run(1);
		Assert.True(b.transform.position.y < 0);
		// While dying, the boss sinks below y 0 and loses its CircleCollider2D within a second. It
		// is destroyed by 1.6 s. The test uses == so that a destroyed object counts as null.
		Assert.True(b.GetComponent<CircleCollider2D>() == null);
		Host.Run(0.6f);
		Assert.True(b == null);
	}

	[Fact]
	public void AwakeBossPicksOneOfItsThreeAttacks()
	{
		Boss_behavior b = Nivel.Jefe(0, 3, true, 250);
		b.ActiveBoss();
		Host.Run(1.1f);
		// Any of the three attacks passes: a minion or a flame has spawned, or the boss has moved
		// right on its bomb sweep.
		Assert.True(Cuantos("Minion(Clone)") + Cuantos("Fire(Clone)") > 0 || b.transform.position.x > 0);
	}

	[Fact]
	public void FlamesMoveAlongTheirPatternUntilTimeDistanceOrAWall()
	{
		Flames_Behabeor a = Nivel.Llama(Nivel.Nuevo("Fire", 0, 0));
		Flames_Behabeor b = Nivel.Llama(Nivel.Nuevo("Fire", 0, 5));
		Flames_Behabeor c = Nivel.Llama(Nivel.Nuevo("Fire", 0, -5));
		GameObject pared = new GameObject("Wall") { tag = "Wall" };
		pared.AddComponent<BoxCollider>();
		pared.transform.position = new Vector3(0.5f, 5);
		// patron03(0, 1) moves a by 1/30 along x each frame. b starts against the Wall-tagged
		// collider and is removed on the first frame.
		a.patron03(0, 1);
		Host.Frame();
		Assert.Equal(new Vector3(1 / 30f, 0, 0), a.transform.position);
		Assert.True(b == null);
		// Moving c to y 11 triggers the distance limit. a, left alone, still exists at 6.8 s and
		// is gone by 7.1 s, which is the time limit.
		c.transform.position = new Vector3(0, 11);
		Host.Frame();
		Assert.True(c == null);
		Host.Run(6.8f);
		Assert.True(a != null);
		Host.Run(0.3f);
		Assert.True(a == null);
	}

	[Fact]
	public void BombSpawnsAShortExplosionOnTriggerContactAndGoes()
	{
		GameObject bomba = Nivel.Bomba(Nivel.Nuevo("Bomb", 0, 0));
		new GameObject("Floor").AddComponent<BoxCollider>();
		// Contact with the floor spawns one explosion on the first frame. The explosion is gone by
		// 0.22 s, and the bomb itself by 0.37 s.
		Host.Frame();
		Assert.Equal(1, Cuantos("Explosion(Clone)"));
		Host.Run(0.22f);
		Assert.Equal(0, Cuantos("Explosion(Clone)"));
		Assert.True(bomba != null);
		Host.Run(0.15f);
		Assert.True(bomba == null);
	}

	[Fact]
	public void GateClosesWakesTheMidBossAndOpensOnceItIsGone()
	{
		Boss_behavior jefe = Nivel.Jefe(8, 3, false, 1);
		Transform cierra = Nivel.Nuevo("Close", -2, 0).transform, abre = Nivel.Nuevo("Open", 10, 0).transform;
		Compuerta_behavior c = Nivel.Caja(Nivel.Nuevo("Gate", 0, 0), 1, 4, true).AddComponent<Compuerta_behavior>();
		c.close = cierra;
		c.open = abre;
		c.MidBoss = jefe.gameObject;
		Player p = Nivel.Jugador(0, 0);
		// After 2.5 s the close transform has stretched to y scale 13. The player is then put back
		// inside the gate, which wakes the boss, so a minion appears.
		Host.Run(2.5f);
		Assert.Equal(13, cierra.localScale.y, 3);
		p.transform.position = Vector3.zero;
		Host.Run(1.2f);
		Assert.Equal(1, Cuantos("Minion(Clone)"));
		// A single point kills this boss. Once it is gone, the open transform's y scale turns
		// negative and close shrinks back to about 12.
		jefe.GetComponent<Enemy>().hit(1);
		Host.Run(1.6f);
		Assert.True(jefe == null);
		Host.Run(1);
		Assert.True(abre.localScale.y < 0);
		Assert.InRange(cierra.localScale.y, 11.8f, 12.1f);
	}

	[Fact]
	public void BossMusicReplacesTheCameraMusicWhenThePlayerEnters()
	{
		AudioSource musica = Nivel.Camara().GetComponent<AudioSource>();
		GameObject zona = Nivel.Caja(Nivel.Nuevo("MusicZone", 5, 0), 2, 2, true);
		AudioSource jefe = zona.AddComponent<AudioSource>();
		AudioClip clip = new AudioClip();
		zona.AddComponent<Boss_Music>().boss = clip;
		Suelo();
		Player p = Nivel.Jugador(0, 0);
		// The camera music stays on while the player is outside the zone at x 5. Moving the player
		// in disables it and plays the zone's own source with the Boss_Music clip.
		Host.Frame();
		Assert.True(musica.enabled);
		Assert.False(jefe.isPlaying);
		p.transform.position = new Vector3(5, 0);
		Host.Frame();
		Assert.False(musica.enabled);
		Assert.True(jefe.isPlaying);
		Assert.Same(clip, jefe.clip);
	}
}
