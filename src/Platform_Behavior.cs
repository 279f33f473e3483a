using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Platform_Behavior : MonoBehaviour
{
    private float vel;
    private Vector2 initialPos;
    private float counter;
    private bool active;
    private BoxCollider2D boxColl;
    public float timeUp = 2f;
    public float distanceUp = 10f;

    void Awake()
    {
        boxColl = this.gameObject.GetComponent<BoxCollider2D>();
    }
    void Start()
    {
        initialPos = transform.position;
        StartCoroutine(Anim());
    }
    private IEnumerator Anim() {
        yield return new WaitForSeconds(timeUp);
        // Flips direction every timeUp seconds; the coroutine restarts itself, so it runs for the
        // object's lifetime.
        active = !active;
        StartCoroutine(Anim());
    }

    // Update is called once per frame
    void Update()
    {
        if( Input.GetKeyDown(KeyCode.S) && boxColl.IsTouching(GameObject.FindGameObjectWithTag("Player").GetComponent<Collider2D>())){
            // Pressing S on this platform turns its collider into a trigger so the player falls
            // through; leaving the trigger restores it.
            boxColl.isTrigger = true;
        }

         // Step this frame: distanceUp over timeUp seconds, whatever the frame rate.
         vel = distanceUp/timeUp*Time.deltaTime;
        if(active)
        {
            GetIntheAir();
        }
        else
        {
            BackToEarth();
        }

    }

    void OnTriggerExit2D(Collider2D coll)
    {
        boxColl.isTrigger = false;
    }
    void GetIntheAir()
    {
        
        
        // counter is the height gained since the start, so the climb stops at distanceUp.
        if(distanceUp >= counter)
        {
            transform.position+=new Vector3(0,vel,0);
            counter+=vel;
        }
    }
    void BackToEarth()
    {
        
        
        if(counter>=0)
        {
            transform.position-=new Vector3(0,vel,0);
            counter-=vel;
        }
    }
}
