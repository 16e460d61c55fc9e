using UnityEngine;

/// <summary>
/// 「ステージ3②参照」画像表示（コレクション2ページ目）
/// </summary>
public class GalleryComp03b : MonoBehaviour
{
    //画像
    public GameObject flipperGraph;

    //フラグ取得
    //演出系
    private int gallery10;



    // Start is called before the first frame update
    void Start()
    {
        //各フラグの取得
        //演出系
        gallery10 = GalleryFlags.GalleryFlag10_Throw();

        //条件を満たしていたら、フリッパー画像を表示する 
        if (gallery10 == 1)
        {
            // This shares flag 10 with GalleryComp03a, so the cover hides and this image shows
            // together.
            flipperGraph.SetActive(true);
        }
    }
}
