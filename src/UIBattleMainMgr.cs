/*
 * Holds scene references to the battle UI's main camera and UI root.
 */
using UnityEngine;

public class UIBattleMainMgr : MonoBehaviour 
{
	//主摄像机
	public Camera _MainCamera = null;
	//UI根节点
	public GameObject _UIRoot = null;

}
