using UnityEngine;

/// <summary>
/// Erases every PlayerPrefs key, including high score, level, time and anything else stored there.
/// </summary>
public class HSreset : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnClick()
    {
        PlayerPrefs.DeleteAll();

    }

}
