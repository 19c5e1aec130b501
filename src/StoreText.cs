/*
 * Shows LockObj or UnLockObj, never both, following the locked flag.
 */
using UnityEngine;

public class StoreText : MonoBehaviour
{
    public GameObject LockObj;
    public GameObject UnLockObj;
    public void SetLock(bool locked)
    {
        LockObj.SetActive(locked);
        UnLockObj.SetActive(!locked);
    }
}
