/*
 * Holds the UI and city Grayscale effect references and publishes the last instance to run Awake
 * through the static Instance property, which stays null until some instance has woken.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;


public class ScreenEffectCtrl : MonoBehaviour {

    private static ScreenEffectCtrl _Instance;

    public Grayscale UIGrayscale;
    public Grayscale CityGrayscale;

    private bool isUIGrayscaleActive = false;
    private bool isCityGrayscaleActive = false;

    public void Awake()
    {
        _Instance = this;
    }

    public bool UIGrayscalecActive { get { return isUIGrayscaleActive; } set { } }
    public bool CityGrayscalecActive { get { return isCityGrayscaleActive;} set { } }


    public static ScreenEffectCtrl Instance
    {
        get
        {
            return _Instance;
        }
    }
}
