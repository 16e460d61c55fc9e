using UnityEngine;
using UnityEngine.InputSystem;
using Spine.Unity;

public class Tset_Controller2 : MonoBehaviour
{
    public GameObject cameraObj;
    // Start is called before the first frame update
    void Start()
    {
        Vector3 camPos;
        //挂载摄像机
        transform.parent = cameraObj.transform;
        camPos = cameraObj.transform.position;
        // The object sits 3 below and 10 in front of the camera and keeps that offset while
        // parented.
        transform.position = new Vector3(camPos.x, camPos.y - 3, camPos.z + 10);
    }
}
