/*
 * Plain data holder pairing a prefab GameObject with the AnimIds string.
 */
using UnityEngine;

public class CityBuildingItem {

    public GameObject Prefab;
    public string AnimIds;
}
