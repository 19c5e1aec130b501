/*
 * Holds an input field; its click handler does nothing.
 */
using UnityEngine;

public class ExpressionBtn : MonoBehaviour
{
    public UIInput input;
	public void OnClick()
    {        
    }

}
