/*
 * Component exposing a label, Cancel and Verify buttons, and an integer flag stored in the public
 * field _isAdd and mirrored by IsAdd.
 */
using UnityEngine;

public class MiracleChangeNameBt : MonoBehaviour
{
	public UILabel LaInfo;
	public UIButton Cancel;
	public UIButton Verify;
	private string titleInfo;
	public int _isAdd;

	public int IsAdd
	{
		get { return _isAdd; }
		set { _isAdd = value; }
	}

	
	void SetInfo()
	{
		if (_isAdd == 1)
		{
		}
	}

	public void OnclickCancel()
	{
	}


	public void OnclickVerify()
	{
	}

}
