/*
 * Pushes the ball straight up with a force of (0, 2000), which is pinPower 10 times 200, and plays
 * the first AudioSource's clip. This happens when pushUp is called, or while the ball is inside a
 * Controller_OnOff trigger with the Action or KB_Fire input held.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.InputSystem;

public class PlayerBallController : MonoBehaviour
{
    public GameObject ball;

    private Rigidbody2D ballRb;
    private float pinPower;
    bool push;

    //射出SE
    AudioSource launcherSE;

    // Start is called before the first frame update
    void Start()
    {
        ballRb = ball.GetComponent<Rigidbody2D>();

        //射出力
        pinPower = 10.0f;

        // The launch sound is the first AudioSource on this object, so at least one must be
        // attached.
        AudioSource[] audioSource = GetComponents<AudioSource>();

        launcherSE = audioSource[0];

        var playerInput = base.gameObject.GetComponent<PlayerInput>();

        fire_bt = playerInput.actions["Action"];
        fire_kb = playerInput.actions["KB_Fire"];
    }

    InputAction fire_bt, fire_kb;

    public void pushDown()
    {
        push = true;
    }


    public void pushUp()
    {
        push = false;

        launcherSE.PlayOneShot(launcherSE.clip);
    //ブレット射出
        Vector2 force = new Vector2(0.0f, 1.0f);
        ballRb.AddForce(force * pinPower * 200);
}

    //発射台の上にいるなら射出
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Controller_OnOff")
        {
            float bt_val = fire_bt.ReadValue<float>();
            float kb_val = fire_kb.ReadValue<float>();
            // This check runs on every physics step of the overlap, so holding a button adds the
            // force and replays the sound on each step.
            if (bt_val > 0f || kb_val > 0f)
            {
                launcherSE.PlayOneShot(launcherSE.clip);
                //ブレット射出
                Vector2 force = new Vector2(0.0f, 1.0f);
                ballRb.AddForce(force * pinPower * 200);
            }
        }
    }
}
