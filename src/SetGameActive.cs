/*
 * Runtime seconds after Start, switches its own GameObject on or off to match GOActive.
 */
using UnityEngine;

public class SetGameActive : MonoBehaviour 
{
    public bool GOActive;
    public float Runtime = 0.1f;

    void Start()
    {        
        Invoke("SetGoActive", Runtime);
    }

    void SetGoActive()
    {
        if (this.gameObject.activeSelf != GOActive)
        {
            this.gameObject.SetActive(GOActive);
        }
    }
}
