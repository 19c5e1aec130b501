using UnityEngine;

/// <summary>
/// The tip on the city that asks a player without an alliance to join one; it goes once the
/// player is in an alliance.
/// </summary>
public class AllianceJoinTipUI : MonoBehaviour
{
    public static AllianceJoinTipUI Instance;

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        Singleton<Game>.Instance.AllianceJoinOrCreate += OnJoin;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.AllianceJoinOrCreate -= OnJoin;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void InitAllianceTipUI(bool show)
    {
        gameObject.SetActive(show && !Game.AlliancesMgr.AllianceState);
    }

    void OnJoin()
    {
        if (Game.AlliancesMgr.AllianceState)
        {
            gameObject.SetActive(false);
        }
    }
}
