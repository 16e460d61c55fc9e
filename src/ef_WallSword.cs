/*
 * Plays this particle system at start and stops it after 15 s. It then repeats forever: wait
 * respawnTime, play for 15 s, stop. With the 17 s default, one cycle is 32 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ef_WallSword : MonoBehaviour
{   
    //クリア演出用壁紙刀エフェクト。ゲーム中の時間経過でエフェクト再生、停止。
    
    float alphaControlTime = 1f;

    public float respawnTime = 17f;

    ParticleSystem effGraf;

    // Start is called before the first frame update
    void Start()
    {   

        effGraf = GetComponent<ParticleSystem>();

        StartCoroutine(StopperStart(0f));     

        effGraf.Play();
        
    }

    private IEnumerator StopperStart(float duration)
    {
        yield return new WaitForSeconds(15f);

        effGraf.Stop();

        while(true)
        {
            yield return new WaitForSeconds(respawnTime);
            effGraf.Play();
            yield return new WaitForSeconds(15f);
            effGraf.Stop();
        }
    }
    


}
