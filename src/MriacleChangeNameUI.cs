using UnityEngine;

/// <summary>
/// This class has no behaviour; both methods are empty.
/// </summary>
public class MriacleChangeNameUI : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
