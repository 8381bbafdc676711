using UnityEngine;

public class AudioScript : MonoBehaviour {

    public static AudioScript instance = null;
    
    /// <summary>
    /// The first instance is kept across scene loads; later copies destroy their object.
    /// </summary>
    void Awake()
    {
        if (instance != null && instance != this) Destroy(gameObject);
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this);
    }
}
