using UnityEngine;

/// <summary>
/// Destroys the object named OnloadObjects when this scene starts. Nothing happens to anything
/// else.
/// </summary>
public class OnloadDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy (GameObject.Find ("OnloadObjects"));
    }
}
