/*
 * Spawns a balloon every span seconds at y = -7 and a random whole-number x from -7 to 6.
 */
using UnityEngine;

public class BallonGenerator : MonoBehaviour
{
    public GameObject ballonPrefab;

    public float span = 1;

    private float delta;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        delta += Time.deltaTime;
        if (delta > span)
        {
            // Resetting to zero drops any overshoot past span, so intervals run slightly long.
            delta = 0;
            GameObject ballon = Instantiate(ballonPrefab);
            int px = Random.Range(-7, 7);
            ballon.transform.position = new Vector2(px, -7);
        }
    }
}
