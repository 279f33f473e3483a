using UnityEngine;

public class Bombs_behavior : MonoBehaviour {
	/// <summary>
	/// Any 3D trigger contact spawns this explosion, which is removed after 0.2 s. The bomb is
	/// removed after 0.3 s.
	/// </summary>
	public Object explosion;

	//entra a la colision
	void OnTriggerEnter(Collider other)
	{
		//crea la explosion y la destruye
		Object.Destroy (Object.Instantiate (explosion, transform.position,Quaternion.identity),0.2f) ; 
		//destruye a si mismo
		Object.Destroy (gameObject,0.3f);
	}
}
