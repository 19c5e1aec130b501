/// <summary>
/// A handler in GameProcessMsg for one S2C code; _MsgHandles holds one per code.
/// </summary>
public delegate void GameProcessHandler(MessageStruct message);
