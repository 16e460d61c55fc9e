/*
 * When a player, sub-player or player fireball hits this object, it spawns a batch of apples and
 * scatters them at random spots high up. The batch size is chosen once in Start.
 */
using UnityEngine;

public class AppleGenerator : MonoBehaviour
{

    public GameObject applePrefab;

    private GameObject apple;

    private Rigidbody2D appleRb;

    public int apple_min = 5;
    public int apple_max = 7;

    private int apple_dropValue;

    void Start()
    {

        // Integer Random.Range excludes its maximum, so with 5 and 7 the count is 5 or 6.
        apple_dropValue = Random.Range(apple_min, apple_max);

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer" || collision.gameObject.tag == "PlayerFireball")
        {
            for(int count = 0; count < apple_dropValue; count++)
            {
                apple = GameObject.Instantiate(applePrefab, this.transform.position, Quaternion.identity);

                appleRb = apple.GetComponent<Rigidbody2D>();

                int randamX = Random.Range(-7, 7);
                int randamY = Random.Range(11, 13);
                int kakudo = Random.Range(-60, 60);

                // Each apple is created at this object and then moved to world x from -7 to 6 and
                // y of 11 or 12, tilted -60 to 59 degrees.
                apple.transform.position = new Vector2(randamX, randamY);
                apple.transform.Rotate(new Vector3(0, 0, kakudo));
            }
        }
    }
}
