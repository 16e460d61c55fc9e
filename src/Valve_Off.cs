/*
 * When the player enters this trigger, both assigned objects are switched on, and nothing in this
 * class turns them off.
 */
using UnityEngine;

public class Valve_Off : MonoBehaviour
{
    // 行先のコライダです
    public GameObject collswitch1;
    public GameObject collswitch2;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collswitch1.SetActive(true);
            collswitch2.SetActive(true);
        }
    }
}
