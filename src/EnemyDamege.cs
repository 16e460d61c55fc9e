/*
 * Spawns a hit effect at every contact point when this object collides with something tagged
 * Player or SubPlayer, and removes each copy after the prefab's particle duration.
 */
using UnityEngine;

public class EnemyDamege : MonoBehaviour
{

    public GameObject damegeEffPrefab; //dameEffの指定用
    private GameObject damegeEff;

    public Vector3 daEf_scale = new Vector3(1,1,1); //dameEffのサイズ指定用


    // Start is called before the first frame update
    void Start()
    {
        // Instantiate copies the prefab's scale, so resetting it here makes later effects spawn at
        // unit size.
        damegeEffPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        daEf_scale = damegeEffPrefab.transform.localScale;
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer")
        { //プレイヤーもしくはサブプレイヤーと衝突したら
            foreach (ContactPoint2D contact in collision.contacts)
            {
                damegeEff = (GameObject)Instantiate(damegeEffPrefab, contact.point, Quaternion.identity); //プレイヤー（サブプレイヤー）に当たった場所にエフェクトを発生させる
                // Needs a ParticleSystem on the prefab itself.
                Destroy(damegeEff, damegeEffPrefab.GetComponent<ParticleSystem>().main.duration); //発生したエフェクトをエフェクトの再生時間経過後に削除する
            }
        }
    }



}
