/*
 * Moves a player under the camera from the Move input action: Start parents it to cameraObj and
 * places it, then FixedUpdate shifts its local position and clamps it to a box, so it travels with
 * the camera.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class Tset_Controller : MonoBehaviour
{
    Rigidbody2D PlayerRb;

    InputAction move;

    public GameObject cameraObj;//摄像头游戏物体

    public float camera_x;

    public float moveLimit_xMinus;
    public float moveLimit_xPlus;

    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = gameObject.GetComponent<Rigidbody2D>();
        PlayerInput input = gameObject.GetComponent<PlayerInput>();
        move = input.actions["Move"];

        //挂载摄像机
        transform.parent = cameraObj.transform;
        
        transform.position = new Vector3(camera_x, -3.0f, 10.0f);
        
    }

    private void FixedUpdate()
    {
        //按键出射
        float velocityX;

        velocityX = move.ReadValue<Vector2>().x;


        // Time.deltaTime gives the fixed step inside FixedUpdate; a full stick at the default 0.02
        // s step moves 0.2 units per call.
        transform.localPosition += new Vector3(velocityX, 0, 0) * 10 * Time.deltaTime;

        float velocityY;

        velocityY = move.ReadValue<Vector2>().y;


        transform.localPosition += new Vector3(0, velocityY, 0) * 10 * Time.deltaTime;


        //摄像头追加
        //日志，其实在本项目做出之前，摄像迪对方的角色就没出过问题，在实际应用中
        //单纯的附加到摄像机身上就好，不需要再为移动做移动工作了
        Vector3 b = transform.localPosition;

        // Clamping local coordinates keeps the limits relative to the camera.
        b.x = Mathf.Clamp(b.x, moveLimit_xMinus, moveLimit_xPlus);

        //垂直往下
        b.y = Mathf.Clamp(b.y, -4.5f, -1.0f);

        transform.localPosition = b;
    }


}
