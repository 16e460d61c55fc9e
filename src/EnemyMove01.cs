/*
 * Wanders between the given points: it moves at speed toward a randomly chosen point, waits
 * startWaitTime seconds once within 0.2 units of it, then picks another point at random, which may
 * be the same one.
 */
using UnityEngine;

public class EnemyMove01 : MonoBehaviour
{

    //移動    
    public float speed;

    private float waitTime;
    public float startWaitTime;

    public Transform[] moveSpots; //ポイント指定するやつ

    private int randaomSpot;

    // Start is called before the first frame update
    void Start()
    {
        waitTime = startWaitTime;

        // An empty moveSpots array makes the index in Update fail.
        randaomSpot = Random.Range(0, moveSpots.Length); //用意したポイントからランダムで移動
    }

    // Update is called once per frame
    void Update()
    {
        //移動アルゴリズム
        transform.position = Vector2.MoveTowards(transform.position, moveSpots[randaomSpot].position, speed * Time.deltaTime);

        if(Vector2.Distance(transform.position, moveSpots[randaomSpot].position) < 0.2f)
        {
            if(waitTime <= 0)
            {
                randaomSpot = Random.Range(0, moveSpots.Length);
                waitTime = startWaitTime;
            }
            else
            {
                    waitTime -= Time.deltaTime;
            }
        }

    }
}
