/*
 * A pickup that cannot be collected during its first 0.2 seconds. After that, a player touch calls
 * PlayerPlus on PlayerBall's PlayerBallHealth, spawns an effect and destroys the root object. If
 * nobody collects it within destroyTime more seconds, its child sprite fades out and the root is
 * destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerPlusItem : MonoBehaviour
{
    //自身を表すため
    public GameObject playerPlusItem;

    //自身を消すため
    private GameObject playerPlusItemParent;

    /// <summary>
    /// Alpha falls by this amount per second, so a fully opaque sprite fades out in about 0.1
    /// seconds.
    /// </summary>
    private float alphaControlTime = 10.0f;

    public float destroyTime = 10.0f;

    private PlayerBallHealth PlyBall;

    private GameObject child;

    private Collider2D dropColl;

    public GameObject deathEffPrefab;
    private GameObject deathEff;
    public Vector3 deEf_scale = new Vector3(1f, 1f, 1f);

    void Start()
    {
        PlyBall = GameObject.Find("PlayerBall").GetComponent<PlayerBallHealth>();
        playerPlusItemParent = this.transform.root.gameObject;
        child = this.transform.GetChild(0).gameObject;
        dropColl = this.GetComponent<Collider2D>();
        dropColl.enabled = false;


        StartCoroutine(SpriteFadeIn(0));
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D itemTri)
    {
        if (itemTri.gameObject.tag == "Player")
        {
            PlyBall.PlayerPlus();
            // Scaling the prefab before instantiating gives the effect deEf_scale. The effect is
            // removed after its particle system's main duration.
            deathEffPrefab.transform.localScale = deEf_scale;
            //エフェクト生成
            deathEff = (GameObject)Instantiate(deathEffPrefab, this.transform.position, Quaternion.identity);
            //エフェクトを破棄
            Destroy(deathEff, deathEffPrefab.GetComponent<ParticleSystem>().main.duration);

            Invoke("Death", 0f);
        }
    }

    void Death()
    {
        // Destroying the root also removes this object and stops the fade coroutine.
        Destroy(playerPlusItemParent);
    }

    IEnumerator SpriteFadeIn(float duration)
    { 

        yield return new WaitForSeconds(0.2f);

        dropColl.enabled = true;

        yield return new WaitForSeconds(destroyTime);

        Color spriteColor = child.GetComponent<SpriteRenderer>().color;

        while (spriteColor.a > 0.0f)
        {
            spriteColor.a -= Time.deltaTime * alphaControlTime;
            child.GetComponent<SpriteRenderer>().color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a);

            yield return null;
        }

        Destroy(playerPlusItemParent);
    }
}
