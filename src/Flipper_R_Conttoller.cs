using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// Mirror of the left controller; torque is negated so the right flipper turns the other way.
/// </summary>
public class Flipper_R_Conttoller : MonoBehaviour
{
    // 右フリッパーを入れます
    public GameObject rightFlipper;
    // トルクを加える量
    public float torqueForce;
    // 左右フリッパーのゲームパットの入力判定です
    private bool push;
    // 右フリッパーの物理計算
    private Rigidbody2D rightFlipperRigid;
    //Kキーの取得
    private InputAction rFlipper;

    private void Start()
    {
        // 右フリッパーの物理計算を有効にします
        rightFlipperRigid = rightFlipper.GetComponent<Rigidbody2D>();
        // フリッパーボタンの登録をします
        PlayerInput input = gameObject.GetComponent<PlayerInput>();
        // Needs a PlayerInput on this object whose action map defines R_Flipper.
        rFlipper = input.actions["R_Flipper"];
    }

    // 右フリッパー（ゲームパット）
    public void RFlipperDown()
    {
        // Stays true until RFlipperUp is called.
        push = true;
    }

    // 右フリッパーを離す（ゲームパット）
    public void RFlipperUp()
    {
        push = false;
    }

    private void FixedUpdate()
    {
        // キーボード入力の取得
        float r = rFlipper.ReadValue<float>();

        // 右フリッパーの入力判定です
        if (push || r > 0)
        {
            // Torque is added per physics step, so its effect does not depend on frame rate.
            flipperUp();
        }
    }

    // トルクの処理を開始します
    private void flipperUp()
    {
        // フリッパーのトルク処理を開始します
        AddTorque(rightFlipperRigid, -torqueForce);
    }

    // 左右フリッパーを動かします
    private void AddTorque(Rigidbody2D rigid, float force)
    {
        rigid.AddTorque(force);
    }
}
