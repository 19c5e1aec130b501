/*
 * Holds the ids of the unlock entries the player has gained. AllUnlockOne replaces these ids in
 * full, and UnlockOne adds one and notifies Game. Checks look the ids up in the Unlock table to
 * match an unlock type and target id. JudgeCondition tests a building level, an owned troop or an
 * item count through other managers.
 */
using System.Collections.Generic;

public class WarshipAcademyMgr
{
	private List<int> _UnlockShipWeaponList = new List<int>();
	public List<int> UnlockShipWeaponList
	{
		get
		{
			return this._UnlockShipWeaponList;
		}
		set
		{
			this._UnlockShipWeaponList = value;
		}
	}
	
	public void AllUnlockOne(List<int> ids)
	{
		_UnlockShipWeaponList.Clear();
		this._UnlockShipWeaponList.AddRange(ids);
	}


	public void UnlockOne(int id)
	{
		GameDebug.Log( "收到1个解锁的武器：：：："+id, "MyDebug=");
		// There is no duplicate check, so the same id can be stored twice.
		this._UnlockShipWeaponList.Add(id);
		Game.S2CUnlockOk (id);
	}

	public bool CanIfUnlock(ExlRow line)
	{
		int unlockId = (int)line.GetRowField(ExlField_Unlock.UnlockID);
		foreach (int unlockidx in this._UnlockShipWeaponList)
		{
			if (unlockidx == unlockId)
			{
				return true;
			}
		}
		return false;
	}

	public bool ContainsWeaponById(int weaponId)
	{
		if (weaponId <= 0)
		{
			return false;
		}		
		int unlockId = 0;
		for (int i = 0; i < _UnlockShipWeaponList.Count; i++)
		{
			unlockId = _UnlockShipWeaponList[i];
			// A weapon counts as unlocked when any held entry has the weapon unlock type and this
			// weapon's id.
			if (ContainsByTypeAndId(unlockId , (int)ResultType.RESULT_UNLOCK_WEAPON , weaponId))
			{
				return true ;
			}
		}
		return false;
	}

	public bool ContainsByTypeAndId( int unlockId , int unlockType , int sorWID)
	{
		if (unlockId <= 0 || unlockType <= 0 || sorWID <= 0)
		{
			return false;
		}
		
		ExlRow oldrow = ExlDataMgr.Unlock.GetRowById(unlockId);
		if( oldrow == null )
		{
			return false ;
		}
		
		// Going through ToString lets the field be numeric or text; a value that is not an integer
		// makes int.Parse throw.
		int unlocktype = int.Parse( oldrow.GetRowField(ExlField_Unlock.UnlockType).ToString() ) ;
		if( unlockType != unlocktype )
		{
			return false ;
		}
		
		int oldsorWID = int.Parse ( oldrow.GetRowField(ExlField_Unlock.SorWID).ToString() );
		return sorWID == oldsorWID ;
	}

	public bool JudgeCondition(int type, string id, int level)
	{
		// A type of -1 means no condition, and id is then never parsed.
		if (type == -1)
		{
			return true;
		}
		int ID = int.Parse(id);


		//建筑判定
		if (type == 1)
		{
			// Type 1 passes when the building of that type is at least the given level.
			int pLev = Game.CityMgr.BuildLevel((BuildingType)ID);
			
			if (pLev >= level)
			{
				return true;
			}
			return false;
		}
		//兵种判定
		if (type == 2)
		{
			// Type 2 ignores level and passes when any troop has that id.
			foreach (net_pb.S2CTroopInfo troop in Game.BarrackMgr.BarrackInfo)
			{
				if(troop.id == ID)
				{
					return true;
				}
			}
			return false;
		}

		//道具判定
		if (type == 3)
		{
			// Type 3 treats level as the minimum number of items owned.
			int num = Game.ItemsMgr.ItemOwnCount(ID);
			if (num >= level)
			{
				return true;
			}
			return false;
		}
		// Any other type fails.
		return false;
	}
}
