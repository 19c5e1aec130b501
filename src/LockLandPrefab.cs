using UnityEngine;

/// <summary>
/// The lock drawn over a world tile outside the cross-server war range; World pools them.
/// </summary>
public class LockLandPrefab : MonoBehaviour
{
}
