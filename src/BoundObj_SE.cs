using UnityEngine;

/// <summary>
/// Plays this object's clip once on each new player collision.
/// </summary>
public class BoundObj_SE : MonoBehaviour
{

    private Collider2D boundColl;

    private AudioSource boundSE;

    // Start is called before the first frame update
    void Start()
    {
        boundColl = this.GetComponent<Collider2D>();

        boundSE = this.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // PlayOneShot lets quick repeated hits overlap instead of cutting each other off.
            boundSE.PlayOneShot(boundSE.clip);
        }
    }
}
