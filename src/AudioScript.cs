using UnityEngine;

public class AudioScript : MonoBehaviour {

    public static AudioScript instance = null;
    
    /// <summary>
    /// The first instance is kept across scene loads; later copies remove this component.
    /// </summary>
    void Awake()
    {
        if (instance != null && instance != this) Destroy(this);
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this);
    }
}
