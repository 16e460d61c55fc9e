/*
 * Plays this object's AudioSource clip once each time an object tagged Player enters its trigger.
 */
using UnityEngine;

public class Warp_SE : MonoBehaviour
{

    private AudioSource warpSE;

    void Start()
    {
        warpSE = this.GetComponent<AudioSource>();
    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            warpSE.PlayOneShot(warpSE.clip);
        }
    }
}
