/*
 * Plain holder implementing IMiracleName. It keeps another player's attribute data, two PBTitle
 * records and a long time value, each exposed through a get/set property that stores the value
 * unchecked.
 */
using net_pb;
using UnityEngine;

public class MiracleNameData : IMiracleName
{
	
	private S2COtherAttbrInfo _otherInfo;//其他玩家信息
	private PBTitle _miracleNameInfo;//个人信息
	private PBTitle _miracleKingInfo;//大将军信息
	private long _miracleSingleTime;
	
	public S2COtherAttbrInfo OtherInfo
	{
		get { return _otherInfo; }
		set { _otherInfo = value; }
	}

	
	public PBTitle MiracleNameInfo
	{
		get { return _miracleNameInfo; }
		set { _miracleNameInfo = value; }
	}
	
	public PBTitle MiracleKingInfo
	{
		get { return _miracleKingInfo; }
		set { _miracleKingInfo = value; }
	}

	public long MiracleSingleTime
	{
		get { return _miracleSingleTime; }
		set { _miracleSingleTime = value; }
	}

}
