using System.Collections.Generic;

/// <summary>
/// One copy job from the packaged assets to the local cache: the files copied so far with their
/// MD5 (name -> md5), how many of the job's total count are done, and whether it still runs.
/// </summary>
public class ThreadMoveAssetInfo
{
    public Dictionary<string, string> _fileInfo = new Dictionary<string, string>();
    public int _totalCount;
    public int _cout;
    public bool _inMove;
}
