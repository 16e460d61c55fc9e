/*
 * Keeps both assigned objects active except while the player is inside this trigger. Start turns
 * them on, entering turns them off and leaving turns them on again.
 */
using UnityEngine;

public class Valve_On : MonoBehaviour
{
    // 行先のコライダです
    public GameObject collswitch1;
    public GameObject collswitch2;

    private void Start()
    {
        collswitch1.SetActive(true);
        collswitch2.SetActive(true);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collswitch1.SetActive(false);
            collswitch2.SetActive(false);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collswitch1.SetActive(true);
            collswitch2.SetActive(true);
        }
    }
}
