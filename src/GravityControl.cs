/*
 * Gives the target object's Rigidbody2D a random gravity scale between min and max, set once at
 * Start.
 */
using UnityEngine;

public class GravityControl : MonoBehaviour
{

    public GameObject obj;

    private Rigidbody2D rb;

    public float min;
    public float max;

    void Start()
    {
        rb = obj.GetComponent<Rigidbody2D>();

        float ran = Random.Range(min, max);

        rb.gravityScale = ran;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
