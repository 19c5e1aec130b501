/*
 * Plain data for one wonder title slot: its title row and texts, icon resources, occupying player,
 * and name-visibility and cooldown state.
 */
using UnityEngine;

public class MiracleSingInfo 
{
    public int titleId;
    public long roleId;
    public ExlRow line;
    public string titleName;
    public string titleInfo;
    public string titleSort;
    public string Res;
    public string UploadRes;
    public string playerName;
    public bool isOff;
    public long playerID;
    public bool IsOpenName;
    public long nameCD;
    public IMiracleName miracleName;

}
