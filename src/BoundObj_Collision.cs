/*
 * Lets the player drop through this object. After three seconds of total contact the collider
 * turns off, and two seconds later throughOff turns it back on and clears the timer.
 */
using UnityEngine;

public class BoundObj_Collision : MonoBehaviour
{

    private Collider2D boundColl;

    private float totalTime;

    private float timeToFall = 3;

    // Start is called before the first frame update
    void Start()
    {
        boundColl = this.GetComponent<Collider2D>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The timer is only cleared in throughOff, so separate short contacts add up toward
            // the three seconds.
            totalTime += Time.deltaTime;

            if (totalTime >= timeToFall)
            {
                boundColl.enabled = false;

                Debug.Log("オフ");

                Invoke("throughOff", 2);
            }
        }
    }

    private void throughOff()
    {
        totalTime = 0;

        boundColl.enabled = true;

        Debug.Log("オン");
    }
}
