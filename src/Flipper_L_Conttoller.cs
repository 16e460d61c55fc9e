using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// Applies torque to the left flipper every physics step while the L_Flipper action or the gamepad
/// flag is held.
/// </summary>
public class Flipper_L_Conttoller : MonoBehaviour
{
    // 左フリッパーを入れます
    public GameObject leftFlipper;
    public float torqueForce;
    // ゲームパットの入力判定です
    private bool push;
    // 左フリッパーの物理計算
    private Rigidbody2D leftFlipperRigid;
    //Lキーの取得
    private InputAction lFlipper;

    private void Start()
    {
        // 左フリッパーの物理計算を有効にします
        leftFlipperRigid = leftFlipper.GetComponent<Rigidbody2D>();
        // フリッパーボタンの登録をします
        PlayerInput input = gameObject.GetComponent<PlayerInput>();
        // Needs a PlayerInput on this object whose action map defines L_Flipper.
        lFlipper = input.actions["L_Flipper"];
    }

    // 左フリッパー（ゲームパット）
    public void LFlipperDown()
    {
        // Stays true until LFlipperUp is called; a missed release keeps the flipper pushing.
        push = true;
    }

    // 左フリッパーを離す（ゲームパット）
    public void LFlipperUp()
    {
        push = false;
    }

    private void FixedUpdate()
    {
        // キーボード入力の取得
        float l = lFlipper.ReadValue<float>();

        // 左フリッパーの入力判定です
        if (push || l > 0)
        {
            // Torque is added per physics step, so its effect does not depend on frame rate.
            flipperUp();
        }
    }

    // トルクの処理を開始します
    private void flipperUp()
    {
        // フリッパーのトルク処理を開始します
        AddTorque(leftFlipperRigid, torqueForce);
    }

    // 左右フリッパーを動かします
    private void AddTorque(Rigidbody2D rigid, float force)
    {
        rigid.AddTorque(force);
    }
}
