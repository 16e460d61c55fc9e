/*
 * Keeps an encounter enemy anchored at its spawn point while moving its shadowGraf object at
 * random. After spawmTime seconds, the collider is enabled. From then on, every 3 seconds the
 * enemy snaps back and shadowGraf shifts by a random step.
 */
using System.Collections;
using UnityEngine;

public class EncountEnemyMove : MonoBehaviour
{
    public GameObject shadowGraf;
    public float spawmTime;
    private Collider2D coll;
    private Vector2 Pos;

    // Start is called before the first frame update
    void Start()
    {
        Pos = transform.position;
        coll = GetComponent<Collider2D>();
        StartCoroutine(randomMove(0f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator randomMove(float duration)
    {
        yield return new WaitForSeconds(spawmTime);
        coll.enabled = true;
        while (true)
        {
            transform.position = Pos;
            // Translate adds to the current position, and only this transform is reset, so
            // shadowGraf's steps accumulate. x is drawn from -7 to 6 and y from -6 to 6.
            shadowGraf.transform.Translate(Random.Range(-7f, 6f), Random.Range(-6f, 6f), 0);
            yield return new WaitForSeconds(3);
        }
    }
}
