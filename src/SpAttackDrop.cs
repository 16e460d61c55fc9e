/*
 * When the player enters this trigger, it rolls 1 to 99. On a roll up to percent (5 of 99 by
 * default), it spawns spAtPrefab here, pushes it away and removes every object tagged
 * SpAtDropFlag.
 */
using UnityEngine;

public class SpAttackDrop : MonoBehaviour
{

    public int percent = 5;

    public GameObject spAtPrefab;

    private GameObject spAtObj;

    private Rigidbody2D spAtRb;

    private int rondam;

    public GameObject spAtDes;

    private GameObject[] allDes;

    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnTriggerEnter2D(Collider2D spAtTri)
    {
        if (spAtTri.gameObject.tag == "Player")
        {
            rondam = Random.Range(1, 100);

            if (rondam <= percent)
            {
                spAtObj = GameObject.Instantiate(spAtPrefab, this.transform.position, Quaternion.identity);

                spAtRb = spAtObj.GetComponent<Rigidbody2D>();

                // The y range has equal bounds, so y is always -2. The push is x from -500 to 500
                // and y = -500.
                Vector2 randomizedDirection = new Vector2(Random.Range(-2.0f, 2.0f), Random.Range(-2.0f, -2.0f));

                spAtRb.AddForce(randomizedDirection * 250);

                allDes = GameObject.FindGameObjectsWithTag("SpAtDropFlag");

                foreach (GameObject d in allDes)
                {
                    Destroy(d);
                }

            }
        }
    }
}
