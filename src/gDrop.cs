/*
 * On a gGetItemDrop call, spawns a pickup prefab at this object's position with a chance set by
 * percent, then pushes it sideways and downward.
 */
using System.Collections.Generic; // コレクション（リストなど）を使うために必要
using UnityEngine;

public class gDrop : MonoBehaviour
{
    public GameObject gGetFlagItemPrefab;
    GameObject gGetFlagItemObj;
    Rigidbody2D gGetFlagItemRb;
    float rondam;
    public float percent = 100;

    void Start()
    {

    }
    public void gGetItemDrop()
    {

        rondam = Random.Range(0f, 100f);//100に変更すると未ゲットの場合に確定でアイテムを落とすことになる。
        if (rondam <= percent)
        {

            gGetFlagItemObj = Instantiate(gGetFlagItemPrefab, transform.position, Quaternion.identity);
            gGetFlagItemRb = gGetFlagItemObj.GetComponent<Rigidbody2D>();
            // The y range is -2 to -2, so y is always -2. Multiplied by 250, x falls in -500..500
            // and y is -500.
            Vector2 RondamdamForce = new Vector2(Random.Range(-2.0f, 2.0f), Random.Range(-2.0f, -2.0f));
            gGetFlagItemRb.AddForce(RondamdamForce * 250);
        }
    }
}
