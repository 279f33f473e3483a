/*
 * Keeps hit points and reacts to every change in the healthPoints setter. A non-player at zero
 * spawns particles and destroys itself. A player at zero plays the death animation, becomes
 * invulnerable and fades back to Level_1 after four seconds. For the player, heart icons under
 * PanelVida follow the change.
 */
using UnityEngine;
using System.Collections;

public class Health : MonoBehaviour {

	public GameObject deathParticulesPrefab;
	public bool isplayer;
	public GameObject disk;
	
	[SerializeField] private int _healthPoints;
	public int healthPoints{
		get{
			return  _healthPoints;
		}
		set{
			int previous = _healthPoints;
			_healthPoints = value;

			if(_healthPoints <= 0 && !isplayer)
			{
				GameObject deathParticules = Instantiate(deathParticulesPrefab,transform.position,Quaternion.identity);
				Destroy(deathParticules,1);
				Destroy(gameObject);
			}
			else if (isplayer && _healthPoints <= 0)
			{
				GetComponent<Animator>().SetBool("isdeath",true);
				GetComponent<Player>().isInvulnerable = true;
				StartCoroutine(Reset());

			}

			// Any increase to at most 4 adds exactly one heart, whatever the size of the increase.
			if (isplayer && previous < _healthPoints && _healthPoints <= 4) {
				GameObject heart = Instantiate (disk);
				heart.transform.SetParent(GameObject.Find ("PanelVida").transform);	
				heart.GetComponent<RectTransform>().localScale = Vector3.one;
			} else if (isplayer && previous > _healthPoints) {
				// Removes heart icons at child indexes previous-1 down to the new health; for example,
				// going from 4 to 2 removes indexes 3 and 2.
				for (int i = previous - 1; i > _healthPoints - 1 && i >= 0; i--) {
					GameObject heart = GameObject.Find ("PanelVida").transform.GetChild (i).gameObject;
					Destroy (heart);
				}
			} else if (_healthPoints > 4) {
				_healthPoints = 4;
			}
			else if(isplayer && FindObjectOfType<Player>().isInvulnerable)
			{
				_healthPoints = previous;
			}
		}	
	}



	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Waits four seconds so the death animation can play before the fade starts.
	/// </summary>
	private  IEnumerator Reset()
	{

		yield return new WaitForSeconds (4);
		Initiate.Fade ("Level_1", Color.black, 1.0f);	
	}
	
}
