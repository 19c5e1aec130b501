/*
 * Plain data holder implementing IMiracle. It keeps a march record, an add-or-delete flag, next
 * and last ids, a fight value and an index, each behind an unchecked get/set property. Index and
 * the public _index field share storage.
 */
using net_pb;
using UnityEngine;

public class MiracleData  : IMiracle
{
	
	private PBMarchInfo _MriacleMarch;	 
	private int _addOrdel;
	private int _nextId;
	private int _lastId;
	private int _fight;
	public int _index;

	public PBMarchInfo MriacleMarch
	{
		get { return _MriacleMarch; }
		set { _MriacleMarch = value; }
	}

	public int AddOrDel
	{
		get { return _addOrdel; }
		set { _addOrdel = value; }
	}

	public int NextId
	{
		get { return _nextId; }
		set { _nextId = value; }
	}

	public int LastId
	{
		get { return _lastId; }
		set { _lastId = value; }
	}

	
	public int Fight
	{
		get { return _fight; }
		set { _fight = value; }
	}


	public int Index
	{
		get { return _index; }
		set { _index = value; }
	}

}
