/*
 * Keeps, on a singleton, the name of the scene that the next load switches to.
 */
using UnityEngine;

public class LoadingMgr : Singleton<LoadingMgr> 
{

	private string _NextScene ;
	public string NextScene
	{
		set{_NextScene = value;}
		get{return _NextScene;}
	}



}
