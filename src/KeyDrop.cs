/*
 * When the player enters this trigger, it rolls a chance to spawn a key and push it away. On
 * success it also destroys every object tagged KeyDropFlag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class keyDrop : MonoBehaviour
{
    public int percent = 5;

    public GameObject keyPrefab;

    private GameObject keyObj;

    private Rigidbody2D keyRb;

    private int rondam;

    public GameObject keyDes;

    private GameObject[] allDes;

    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnTriggerEnter2D(Collider2D keyTri)
    {
        if (keyTri.gameObject.tag == "Player")
        {
            // Integer Random.Range returns 1 to 99 here, so percent 5 succeeds on 5 of the 99
            // possible rolls.
            rondam = Random.Range(1, 100);

            if (rondam <= percent)
            {
                keyObj = GameObject.Instantiate(keyPrefab, this.transform.position, Quaternion.identity);

                keyRb = keyObj.GetComponent<Rigidbody2D>();

                // Both y bounds are -2, so y is always -2. After scaling by 250, the force is x
                // from -500 to 500 and y = -500.
                Vector2 randomizedDirection = new Vector2(Random.Range(-2.0f, 2.0f), Random.Range(-2.0f, -2.0f));

                keyRb.AddForce(randomizedDirection * 250);

                allDes = GameObject.FindGameObjectsWithTag("KeyDropFlag");

                foreach (GameObject d in allDes)
                {
                    Destroy(d);
                }
            }
        }
    }
}
