using UnityEngine;
using System.Collections;

public class Boss_behavior : MonoBehaviour {
	//objetos que se crean
	public Object fire;
	public Object enemy;
	public Object Bombs;
	//entre disparo
	public float inbetween;
	// tiempo de ataque
	public float time;
	//cuantos ataques se repiten el mismo
	public int repeatPatrons;
	//poscion en la q desaparece
	public Transform initialPos;
	//la posicion de las bombas;
	public Vector2 minMaxBombs;
	//vector de sprites
	public Sprite[] bossStages;
	//barita de vida
	private Healthbar bar;
	private SpriteRenderer render;
	//vida
	public int health;
	//velocidad q se le aumenta/no usado
	private float dificultad = 1f;
	//activa que es boss
	public bool IsBoss;
	//si no es boss es q es mini boss y tiene que decir cual
	[Range(0,2)]
	public int middleBoss ;
	// Use this for initialization
	void Start () {
		if (IsBoss) {
			// The bar is only fetched for a full boss, and GetDamage only uses it on that path.
			bar = GetComponent<Healthbar> ();
		}
		render = GetComponent<SpriteRenderer> ();
	}
	//activar los ataques de boss
	public void ActiveBoss()
	{
		StartCoroutine ("TimeAttack");
	}
	// Update is called once per frame
	void Update () {
	
	}
	//tween para animar la posicion
	IEnumerator Pos(int time,Vector3 destination)
	{
		float move = 0;
		Vector3 start = transform.position;

		while (transform.position != destination) {
			// Progress grows by one step per frame, so time 4 takes 96 frames. Lerp clamps at 1,
			// which lands exactly on destination and ends the loop.
			transform.position = Vector3.Lerp(start,destination, move/(24*time));
			move++;
			yield return null;
		}
		// Pos resumes the attack cycle when it arrives; Pos2 only moves.
		StartCoroutine ("TimeAttack");

	}
	//tween para animar la posicion
	IEnumerator Pos2(int time,Vector3 destination)
	{
		float move = 0;
		Vector3 start = transform.position;
		while (transform.position != destination) {
			transform.position = Vector3.Lerp(start,destination, move/(24*time));
			move++;
			yield return null;
		}
	
	}
	//selector de ataques
	IEnumerator TimeAttack(){
		//para sincronizar al comenzar cada ataque.
		yield return new WaitForSeconds (1f);
		//si es boss activa todos los ataques;
		if (IsBoss) {
			//hay 3 posicibilidades(1/3)
			int i = Random.Range (0, 3);
			// The int Random.Range excludes its maximum, so i is 0, 1 or 2, each with chance 1/3.
			if (i == 0) {
				//la q es 0 llama al ataque 0 osea a crear enemigos
				StartCoroutine ("SpawnNPC", 3);
			} else if (i == 1) {
				//..
				StartCoroutine ("SpawnFire", 10);
			} else {
				//..
				StartCoroutine ("DropBombs");
			}
		}
		//sino toma un numero mas especifico de ataques
		else {
			// A mini boss repeats one fixed attack chosen by middleBoss.
			if (middleBoss == 0) {
				StartCoroutine ("SpawnNPC", 3);
			}
			if (middleBoss == 1) {
				
				StartCoroutine ("SpawnFire", 10);
			}
			if (middleBoss == 2) {
				StartCoroutine ("DropBombs");
			}
		}

	}
	//ataque de crar enemigos //recive cantidad
	IEnumerator SpawnNPC( int cantidad){
		//crea cada 0.5 segundos
		for (int i=0; i<cantidad; i++) {
			Object.Instantiate (enemy, transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.5f);
		}
		//al terminar llama otra vez al selector de ataques
		StartCoroutine ("TimeAttack");
	}
	//ataque de soltar Bombs
	IEnumerator DropBombs(){
		//guarda la psocion inicial
		Vector3 start = transform.position;
		//animacion de entrada al x max dsp de eso todo nuevo comienza en empzado en el centro de la posicion
		yield return StartCoroutine (Pos2 (4, transform.position + new Vector3 (minMaxBombs.x, 0, 0)));
		//animacion a la izquierda mientras suelta las bombas
		StartCoroutine (Pos2 (4, transform.position - new Vector3 (minMaxBombs.x+minMaxBombs.y, 0, 0)));
		// Four bombs 0.5 s apart take 2 s, while the leftward tween started above runs alongside.
		for (int f = 0; f < 4; f++) {
			//crea las Bombs en direccion _
			Object.Instantiate (Bombs, transform.position, Quaternion.Euler(0,0,-90));
			yield return new WaitForSeconds(0.5f);
		}
		//para todas las corroutines(por si quedaba animando.
		StopAllCoroutines ();

		//vuelve a su pocion
		StartCoroutine (Pos (4, start));

	}
	//ataque de crear fuego
	IEnumerator SpawnFire(int flames){
		//tiempo
		float s = 0;
		//elige un patron (0-3)
		int patron = ChoisePatron ();
		// Volleys fire while s ≤ time. With time 3 and inbetween 1, s is 0, 1, 2, 3, so 4 volleys.
		while (s <= time) {
			//cada disparo en un patron
			for (int j = 0; j < flames; j++) {
				//se instancia para acceder a sus caracteristicas
				GameObject flame = Object.Instantiate (fire, transform.position, Quaternion.identity) as GameObject;
				//selecciona el tipo de patron
				SelectPatron (flame, patron, j);
			}
			//da el tipo que pasa en cada disparo en s
			s += inbetween;
			//dispara cada intervalo
			yield return new WaitForSeconds (inbetween);
		}
		//repite en un tipo de patron cieto numero de veces
		if (repeatPatrons >= 0) {
			// The fire attack restarts while repeatPatrons ≥ 0. From 3 that means 5 rounds in all,
			// each with a fresh pattern, before returning to the selector.
			StartCoroutine("SpawnFire",10);
			repeatPatrons--;
		} else {
			StartCoroutine ("TimeAttack");
			//reinicia el numero de repeticiones
			repeatPatrons = 3;
		}
		yield return null;
	}
	//elegir patron
	int ChoisePatron(){
		// Returns 0 to 3, one value for each branch in SelectPatron.
		return Random.Range (0, 4);
	}
	//segun patron recibido llama a la corroutine del mismo
	void SelectPatron (GameObject fl,int patron,int degrees){
		if (patron == 0) {
			// The flame's index within the volley is passed as the degrees argument.
			fl.GetComponent<Flames_Behabeor> ().patron01 (degrees,1f);
		} 
		if (patron == 1) {
			fl.GetComponent<Flames_Behabeor> ().patron02 (degrees,1f);
		} 
		if (patron == 2) {
			fl.GetComponent<Flames_Behabeor> ().patron03 (degrees,1f);
		} 
		if (patron == 3) {
			fl.GetComponent<Flames_Behabeor> ().patron04 (degrees,1f);
		} 
	}
	//recivir daño
	public void GetDamage(int damage){
		health -= damage;
		//si es boss cada xvida cambia de stage
		if(IsBoss){
			bar.GetDamage ();
			// Both checks run. At 30 or less the second stage sprite replaces the first, so
			// bossStages needs at least two entries.
			if (health <= 225) {
				dificultad = 1.5f;
				render.sprite = bossStages [0];
			}if (health <= 30) {
				dificultad = 1.75f;
				render.sprite = bossStages [1];
			}
			
		}
		//si muere cae
		if (health <= 0) {
			//para que pierda sus colisionadores y cae
			gameObject.AddComponent<Rigidbody2D> ();
			// The added Rigidbody2D makes the boss fall. Removing the collider lets it drop
			// without hitting anything before it is destroyed.
			Destroy (GetComponent<CircleCollider2D>());
			Destroy (gameObject,1.5f);
		}
	}

}
