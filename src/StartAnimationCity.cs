/*
 * Toggles the city-attack visuals of the opening animation. InitStartAnimationCity hides both
 * attack objects and then deactivates this component's own GameObject. ShowCityAttack turns the
 * two objects on without reactivating that GameObject, and HideCityAttack turns them off along
 * with every entry of CityAttacks.
 */
using UnityEngine;

public class StartAnimationCity : MonoBehaviour 
{

    public GameObject CityAttackObj1;
    public GameObject CityAttackObj2;
    public GameObject[] CityAttacks;

    public void InitStartAnimationCity()
    {
        if (CityAttackObj1 != null)
        {
            CityAttackObj1.SetActive(false);
        }
        if (CityAttackObj2 != null)
        {
            CityAttackObj2.SetActive(false);
        }
        gameObject.SetActive(false);
    }

    public void ShowCityAttack()
    {
        if (CityAttackObj1 != null)
        {
            CityAttackObj1.SetActive(true);
        }
        if (CityAttackObj2 != null)
        {
            CityAttackObj2.SetActive(true);
        }
    }

    public void HideCityAttack()
    {
        if (CityAttackObj1 != null)
        {
            CityAttackObj1.SetActive(false);
        }
        if (CityAttackObj2 != null)
        {
            CityAttackObj2.SetActive(false);
        }
        // Only HideCityAttack touches the CityAttacks array; null entries in it are skipped.
        for (int i = 0; i < CityAttacks.Length; i++)
        {
            if (CityAttacks[i] != null)
            {
                CityAttacks[i].SetActive(false);
            }
        }
    }
}
