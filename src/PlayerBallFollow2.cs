using UnityEngine;

/// <summary>
/// Chases PlayerBall with damped, spring-like velocity.
/// </summary>
public class PlayerBallFollow2 : MonoBehaviour
{

    public float m_speed = 5.0f;      //!< 追従速度
    public float m_attenuation = 0.5f;//!< 速度減衰率

    GameObject targetObj;

    Vector3 m_velocity = Vector3.zero;//!< 現在速度

    // Start is called before the first frame update
    void Start()
    {
        // Needs an active object named PlayerBall at start.
        targetObj = GameObject.Find("PlayerBall");
    }

    // Update is called once per frame
    void Update()
    {
        //「目標位置 - 現在位置」から方向を求め、速度を足す
        m_velocity += (targetObj.transform.position - this.transform.position) * m_speed;

        //現在速度の減衰
        m_velocity *= m_attenuation;

        //現在速度からフレーム補正した移動量を算出して位置を変更。
        this.transform.position += m_velocity * Time.deltaTime;
    }
}
