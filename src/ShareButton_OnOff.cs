using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the share icon and its shadow for assignment in the Inspector.
/// </summary>
public class ShareButton_OnOff : MonoBehaviour
{
    public GameObject iconObj;
	public GameObject iconShadowObj;

    // Start is called before the first frame update
    void Start()
    {
        
    }
}
