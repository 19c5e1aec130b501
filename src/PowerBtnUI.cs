/*
 * Plays a two-stage particle effect on a power button and opens the power panel when the button is
 * clicked. Awake stores the latest instance as the static accessor and hides both effect objects.
 * PlayAddEffect shows PowerAdd, and after DealyShowTime it shows PowerShow. SetEffectUnactive then
 * hides both 1.5 seconds later, so with the default 0.5 the whole sequence lasts 2 seconds.
 */
using UnityEngine;

public class PowerBtnUI : MonoBehaviour
{
	
    private static PowerBtnUI _instance;
    public static PowerBtnUI Instance
    {
        get
        {
            return _instance;
        }
    }

    public GameObject PowerAdd;
    public GameObject PowerShow;
    public float DealyShowTime = 0.5f;
    private void Awake()
    {
        _instance = this;
        if (PowerAdd!=null && PowerAdd.activeSelf)
        {
            PowerAdd.SetActive(false);
        }

        if (PowerShow!=null && PowerShow.activeSelf)
        {
            PowerShow.SetActive(false);
        }
    }

    public void PlayAddEffect()
    {
        if (PowerAdd != null)
        {
            PowerAdd.SetActive(true);
            ParticleSystem tmpEffect = PowerAdd.GetComponent<ParticleSystem>();
            if (tmpEffect!=null)
            {
                tmpEffect.Play(true);
            }
        }
        // Invoke finds the method by its name string, so renaming PlaySecondEffect breaks the
        // second stage.
        Invoke("PlaySecondEffect", DealyShowTime);
    }

    void PlaySecondEffect()
    {
        if (PowerShow != null)
        {
            PowerShow.SetActive(true);
            ParticleSystem tmpEffect = PowerShow.GetComponent<ParticleSystem>();
            if (tmpEffect != null)
            {
                tmpEffect.Play(true);
            }
        }
        Invoke("SetEffectUnactive", 1.5f);
    }


    private void SetEffectUnactive()
    {
        if (PowerAdd != null && PowerAdd.activeSelf)
        {
            PowerAdd.SetActive(false);
        }

        if (PowerShow != null && PowerShow.activeSelf)
        {
            PowerShow.SetActive(false);
        }
    }

    void OnClick()
    {
        WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/PowerUp/PowerUI");
    }
}
