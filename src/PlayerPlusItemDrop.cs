/*
 * When PPItemDrop is called, it rolls 1 to 99. On a roll up to percent, it spawns the prefab here
 * and pushes it with x from -500 to 500 and y = -500.
 */
using UnityEngine;

public class PlayerPlusItemDrop : MonoBehaviour
{

    public int percent = 100;

    public GameObject PPIDPrefab;

    private GameObject PPIDObj;

    private Rigidbody2D PPIDRb;

    private int rondam;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void PPItemDrop()
    {
        // With the default percent of 100, every roll succeeds.
        rondam = Random.Range(1, 100);

        if (rondam <= percent)
        {
            PPIDObj = GameObject.Instantiate(PPIDPrefab, this.transform.position, Quaternion.identity);

            PPIDRb = PPIDObj.GetComponent<Rigidbody2D>();

            Vector2 randomizedDirection = new Vector2(Random.Range(-2.0f, 2.0f), Random.Range(-2.0f, -2.0f));

            PPIDRb.AddForce(randomizedDirection * 250);
        }
    }

}
