/*
 * Parents this object to "Main Camera" and snaps it to the camera's position so it follows the
 * view. It then destroys itself after wait seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraAttach : MonoBehaviour
{
    GameObject cameraAttach;

    /// <summary>
    /// Lifetime in seconds, editable in the Inspector.
    /// </summary>
    public float wait = 3f;

    // Start is called before the first frame update
    void Start()
    {
        cameraAttach =GameObject.Find("Main Camera");
         transform.parent = cameraAttach.transform;
         transform.position = cameraAttach.transform.position;

        StartCoroutine(EventStart(0));
    }

    IEnumerator EventStart(float duration)
    {
        yield return new WaitForSeconds(wait);
        Destroy(gameObject);
    }
}
