/*
 * Spawns a particle effect when an object tagged Player enters this trigger, and destroys the copy
 * after the effect's main duration. Start forces the prefab's scale to 1, and every trigger entry
 * copies that scale into enEf_scale.
 */
using UnityEngine;

public class Encount_Ef_On : MonoBehaviour
{
    public Vector3 enEf_scale = new Vector3(1, 1, 1);
    public GameObject encountEffPrefab;
    private GameObject encountEff;

    // Start is called before the first frame update
    void Start()
    {
        encountEffPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        enEf_scale = encountEffPrefab.transform.localScale;

        if (collision.gameObject.tag == "Player")
        {
            encountEff = Instantiate(encountEffPrefab, transform.position, Quaternion.identity);
                Destroy(encountEff, encountEffPrefab.GetComponent<ParticleSystem>().main.duration);
        }
    }
}
