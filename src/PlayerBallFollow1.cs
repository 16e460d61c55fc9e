using UnityEngine;

/// <summary>
/// Keeps this object at the target's local position plus an offset.
/// </summary>
public class PlayerBallFollow1 : MonoBehaviour
{
    //後ろを付いていく対象のオブジェクトを格納するGameObject型変数
    public GameObject objTarget;

    /// <summary>
    ///追従対象との位置関係
    ///基本的には対象と自分が同じ位置の時は、対象のオブジェクトが不可視になるため、
    ///追従オブジェクトのローカルポジションよりも1高い場所にするべき
    /// </summary>
    public Vector3 offset;

        // Start is called before the first frame update
        void Start()
    {
        updatePostion();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        updatePostion();
    }

    //自分自身のローカルポジションを決めているのカスタム関数
    void updatePostion()
    {
        //追従対象のローカルポジションを取得
        Vector3 targetPosition = objTarget.transform.localPosition;

        //追従対象のローカルポジション＋追従対象との位置関係
        transform.localPosition = targetPosition + offset;
    }
}
