/*
 * Holds a handler array, null at first, and one static callback field shared by all instances.
 */
using ProtoBuf;
using UnityEngine;
public partial class GameProcessMsg : IGameProcess_bw
{
	private GameProcessHandler[] _MsgHandles = null;
	static MessageCase.OnOK gl;
}
