/*
 * Empty manager with only a parameterless constructor and no state.
 */
using UnityEngine;

using net_pb;

public class DockArtiMgr
{
    public DockArtiMgr()
	{
		
	}
	
}
