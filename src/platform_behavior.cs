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
        if( Input.GetKeyDown(KeyCode.S)){
            // Pressing S turns the collider into a trigger so the player falls through; leaving
            // the trigger restores it.
            boxColl.isTrigger = true;
        }

         // Step per frame, not per second: with timeUp 2 and distanceUp 10 this is 10/48, about
         // 0.21 units each frame, so travel speed depends on frame rate.
         vel = 1*distanceUp/(timeUp*24);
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
        
        
        // Compares the absolute start height plus distance against a relative offset, so the climb
        // limit shifts with where the platform starts.
        if(initialPos.y+distanceUp >= counter)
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
