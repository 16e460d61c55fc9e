/*
 * Plays a guard effect wherever a Player or SubPlayer body touches this collider: one effect copy
 * per contact point, each destroyed once the prefab's particle duration has run out.
 */
using UnityEngine;

public class EnemyGuard : MonoBehaviour
{

    public GameObject guardEffPrefab; //guradEffの指定用
    private GameObject guardEff;

    public Vector3 guEf_scale = new Vector3(1, 1, 1); //guradEffのサイズ指定用

    // Start is called before the first frame update
    void Start()
    {
        guardEffPrefab.transform.localScale = new Vector3(1,1,1);
    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Reads the prefab scale into the public field on every collision, before the tag test.
        guEf_scale = guardEffPrefab.transform.localScale;
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "SubPlayer")
        { //プレイヤーもしくはサブプレイヤーと衝突したら
            // Several contacts give several effects.
            foreach (ContactPoint2D contact in collision.contacts)
            {
                guardEff = (GameObject)Instantiate(guardEffPrefab, contact.point, Quaternion.identity); //プレイヤー（サブプレイヤー）に当たった場所にエフェクトを発生させる
                Destroy(guardEff, guardEffPrefab.GetComponent<ParticleSystem>().main.duration); //発生したエフェクトをエフェクトの再生時間経過後に削除する
            }
        }
    }




}
