// The host's part, as Unity's scene and inspector would give it: builds one small level in
// code, sets the scripts' public fields, feeds scripted input and runs frames, printing what
// happens. It holds no game logic.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Nivel
{
	/// <summary>
	/// Layer numbers given to objects; masks elsewhere are built as 1 &lt;&lt; layer, so 1 &lt;&lt;
	/// Suelo | 1 &lt;&lt; Enemigos is 256 + 1024 = 1280.
	/// </summary>
	public const int Suelo = 8, Capa = 9, Enemigos = 10;

	/// <summary>
	/// Constructing the GameObject already adds it to Host's scene list, so the object is live as
	/// soon as this returns.
	/// </summary>
	public static GameObject Nuevo(string name, float x, float y, string tag = "Untagged", int layer = 0)
	{
		GameObject g = new GameObject(name) { tag = tag, layer = layer };
		g.transform.position = new Vector3(x, y);
		return g;
	}

	/// <summary>
	/// Returns the object it was given so calls nest, as in Caja(Nuevo(...), 1, 1).
	/// </summary>
	public static GameObject Caja(GameObject g, float w, float h, bool trigger = false)
	{
		BoxCollider2D c = g.AddComponent<BoxCollider2D>();
		c.size = new Vector2(w, h);
		c.isTrigger = trigger;
		return g;
	}

	public static GameObject Camara()
	{
		GameObject g = Nuevo("Main Camera", 0, 0, "MainCamera");
		g.AddComponent<Camera>();
		g.AddComponent<AudioSource>().Play();
		return g;
	}

	/// <summary>
	/// PanelVida is created empty and must exist under that name because Report counts its children
	/// as hearts. Heart and Bullet come from Host.Prefab, so they stay out of the scene and only
	/// their Instantiate clones take part.
	/// </summary>
	public static Player Jugador(float x, float y)
	{
		new GameObject("PanelVida");
		GameObject heart = Host.Prefab("Heart");
		heart.AddComponent<RectTransform>();
		GameObject g = Caja(Nuevo("Player", x, y, "Player", Capa), 1, 1);
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Animator>();
		Health h = g.AddComponent<Health>();
		h.isplayer = true;
		h.disk = heart;
		g.AddComponent<Movimiento>();
		GameObject gun = Nuevo("Gun", x + 0.6f, y);
		// Parenting makes the gun follow the player's moves. Player_gun reads flipX from its
		// parent's SpriteRenderer, so the gun must sit under the object that has one.
		gun.transform.SetParent(g.transform);
		GameObject bullet = Host.Prefab("Bullet");
		// Zero gravity keeps the bullet on the straight path that Player_gun's velocity gives it.
		bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
		Player_bullet b = bullet.AddComponent<Player_bullet>();
		b.lifeTime = 2;
		b.radius = 0.2f;
		b.dmg = 1;
		b.layer = 1 << Suelo | 1 << Enemigos;
		gun.AddComponent<Player_gun>().bullet = bullet;
		return g.AddComponent<Player>();
	}

	/// <summary>
	/// Used for both the scene enemy and the Minion prefab; it retags the given object as Enemy and
	/// moves it to layer 10 whatever it had before.
	/// </summary>
	public static Enemy Enemigo(GameObject g, int vida)
	{
		g.tag = "Enemy";
		g.layer = Enemigos;
		g.AddComponent<SpriteRenderer>();
		Health h = g.AddComponent<Health>();
		h.deathParticulesPrefab = Host.Prefab("Particles");
		h.healthPoints = vida;
		return g.AddComponent<Enemy>();
	}

	public static Enemy_Gun Torreta(float x, float y)
	{
		GameObject bullet = Host.Prefab("Enemy_Bullet");
		bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
		Enemy_Bulletss b = bullet.AddComponent<Enemy_Bulletss>();
		// 1 << Capa | 1 << Suelo is 512 + 256 = 768, the player's and the ground's layers.
		b.Layer = 1 << Capa | 1 << Suelo;
		b.radius = 0.2f;
		Enemy_Gun t = Nuevo("Turret", x, y).AddComponent<Enemy_Gun>();
		t.Enemy_Bullet = bullet;
		t.radius = 6;
		// 512, the player's layer only.
		t.Layer = 1 << Capa;
		t.fireR = 1.5f;
		t.speed = 12;
		t.dmg = 1;
		return t;
	}

	public static Boss_behavior Jefe(float x, float y, bool isBoss, int health)
	{
		GameObject g = Nuevo("Boss", x, y, "Enemy", Enemigos);
		g.AddComponent<CircleCollider2D>().radius = 1;
		g.AddComponent<SpriteRenderer>();
		Boss_behavior b = g.AddComponent<Boss_behavior>();
		b.IsBoss = isBoss;
		b.health = health;
		b.time = 3;
		b.inbetween = 1;
		b.repeatPatrons = 3;
		b.minMaxBombs = new Vector2(4, 8);
		b.bossStages = new[] { new Sprite(), new Sprite() };
		// Minion, Fire and Bomb are prefabs; Instantiate names their clones with "(Clone)", which
		// is what Report searches for.
		b.enemy = Enemigo(Caja(Host.Prefab("Minion"), 1, 1), 1).gameObject;
		// Llama and Bomba add 3D BoxColliders, and the physics step pairs 3D colliders only with
		// other 3D ones, so these meet each other but not the 2D colliders of the player or the
		// ground.
		b.fire = Llama(Host.Prefab("Fire")).gameObject;
		b.Bombs = Bomba(Host.Prefab("Bomb"));
		if (isBoss) g.AddComponent<Healthbar>().health = new GameObject("BossBar").AddComponent<Scrollbar>();
		// IsBoss on Enemy is set to true whatever isBoss is.
		g.AddComponent<Enemy>().IsBoss = true;
		return b;
	}

	public static Flames_Behabeor Llama(GameObject g)
	{
		g.AddComponent<BoxCollider>().size = Vector3.one * 0.3f;
		return g.AddComponent<Flames_Behabeor>();
	}

	public static GameObject Bomba(GameObject g)
	{
		g.AddComponent<BoxCollider>().isTrigger = true;
		g.AddComponent<Bombs_behavior>().explosion = Host.Prefab("Explosion");
		return g;
	}

	public static void Level_1()
	{
		Camara();
		// Centred at x 15 and 60 wide, the ground spans x -15 to 45 with its top at y -0.5, where
		// the 1-high player placed at y 0 rests.
		Caja(Nuevo("Ground", 15, -1, "Untagged", Suelo), 60, 1);
		Jugador(0, 0);
		Enemigo(Caja(Nuevo("Enemy", 5, 0), 1, 1), 2);
		Torreta(12, 3);
		Boss_behavior boss = Jefe(26, 3, true, 250);
		// A 2 by 4 box spanning x 19 to 21; as a trigger it sends OnTrigger messages instead of
		// pushing the player out.
		Caja(Nuevo("BossTrigger", 20, 0), 2, 4, true).AddComponent<Activeboss>().Boss = boss;
		Console.WriteLine("Level_1 built");
	}
}

static class Program
{
	static void Main()
	{
		// Registered so that a load of "Level_1" rebuilds the level from this action once the old
		// objects are gone.
		Host.scenes["Level_1"] = Nivel.Level_1;
		Nivel.Level_1();
		// One frame first, so every behaviour's Start has run before the first report.
		Host.Frame();
		Report("start");
		// Press holds the key for the next frame only, since Input.down is cleared at each frame's
		// end. Player_gun's default sec of 1 sets nextShot one second ahead, so the second press
		// 1.2 s later is past the cooldown.
		Host.Press(KeyCode.J);
		Host.Run(1.2f);
		Host.Press(KeyCode.J);
		Host.Run(0.5f);
		Report("two shots at the enemy");
		Host.Press(KeyCode.Space);
		Host.Run(0.3f);
		Report("jump");
		Host.Run(1);
		// Unlike Press, an axis value stays until it is set again, so it is held for the whole of
		// each Run.
		Host.Axis("Horizontal", 1);
		Host.Run(2);
		Host.Axis("Horizontal", 0);
		Host.Run(2);
		Report("stood under the turret");
		Host.Axis("Horizontal", 1);
		Host.Run(2.5f);
		Host.Axis("Horizontal", 0);
		Report("walked into the boss's trigger");
		// Twelve one-second steps, with a report after each.
		for (int i = 0; i < 12; i++)
		{
			Host.Run(1);
			Report("boss fight");
		}
	}

	/// <summary>
	/// Expects Player, PanelVida, a Boss_behavior and an Activeboss to be present, because Find and
	/// FindObjectOfType give null for a missing or inactive object and the line then throws.
	/// "Enemy" matches by name only the scene enemy, since the boss is named Boss and the minions
	/// Minion(Clone).
	/// </summary>
	static void Report(string what)
	{
		GameObject player = GameObject.Find("Player");
		Boss_behavior boss = UnityEngine.Object.FindObjectOfType<Boss_behavior>();
		Console.WriteLine($"{Time.time:0.0}s {what}: player at {player.transform.position}, hearts {GameObject.Find("PanelVida").transform.childCount}, " +
			$"enemy {(GameObject.Find("Enemy") ? "alive" : "destroyed")}, boss {(UnityEngine.Object.FindObjectOfType<Activeboss>().enabled ? "asleep" : "awake")} " +
			$"at {boss.transform.position} with health {boss.health}" + (GameObject.Find("Fire(Clone)") ? ", flames" : "") + (GameObject.Find("Minion(Clone)") ? ", minions" : "") + (GameObject.Find("Bomb(Clone)") ? ", bombs" : ""));
	}
}
