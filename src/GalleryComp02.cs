using UnityEngine;

/// <summary>
/// 「ステージ2参照」画像表示（コレクション2ページ目）
/// </summary>
public class GalleryComp02 : MonoBehaviour
{
    //画像
    public GameObject stopperGraph;

    //フラグ取得
    //演出系
    private int gallery09;
	
    
    // Start is called before the first frame update
    void Start()
    {
        //各フラグの取得
        //演出系
        gallery09 = GalleryFlags.GalleryFlag09_Throw();

        //条件を満たしていたら、ストッパー画像を非表示にする 
        if (gallery09 == 1)
        {
            // Flag 9 at 1 removes the cover image; any other value leaves it in place.
            stopperGraph.SetActive(false);
        }
    }
}
