/*
 * Confirms breaking up a plane item: Init keeps only the item id, the confirm click sends the
 * break request with it and closes UI window 0, and both close buttons destroy this object.
 */
using UnityEngine;

public class AirResolve : MonoBehaviour {

    public UITexture chipIcon;
    public UILabel chipNam;
    public UILabel chipNum;
    public UISprite qualityKT;
    public UISprite QualitySpr;

    int AirID;

    public void Init(net_pb.PBItem airItem, ExlRow row)
    {
        AirID = airItem.item_id;
    }
    public void AirResolveClick()
    {
        GameSendMsg.C2SSendBreakAirItem(AirID);
        WorldUIMain.Instance.CloseUIWindow(0);
    }
    public void CloseBtn()
    {
        Destroy(gameObject);
    }
    public void CancelBtn()
    {
        Destroy(gameObject);
    }
}
