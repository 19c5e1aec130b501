/*
 * Fills one row of the power-up list from a PowerUp table row and chooses which handler its button
 * calls. PowerUpUI creates these items and points each UIButtonMessage at its own object, so the
 * function name set here selects one of PowerUpUI's click methods.
 */
using UnityEngine;

public class PowerUpItemUI : MonoBehaviour
{
    public UILabel LabelName;
    public UITexture TextureRes;
    public UILabel LabelContext;
    public UILabel LabelButton;
    public GameObject ShipShowObj;

    void Start()
    {
		
    }

    void Update()
    { 
		
    }

    private string _JumpPrefab;
    public void Init(ExlRow line)
    {
        if (line == null)
            return;
		
	// ShipShowObj is used without a null check, so it must be assigned. It is hidden first so that
	// a reused item shows it only for ID 2.
	ShipShowObj.SetActive(false);
		
        if(LabelName != null)
        {
            LabelName.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_PowerUp.Title).ToString());
        }

        if(TextureRes != null)
        {
            TextureRes.mainTexture = GameAssetCache.LoadTexture(line.GetRowField(ExlField_PowerUp.Res).ToString());
			TextureRes.MakePixelPerfect();

        }

        if(LabelContext != null)
        {
            LabelContext.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_PowerUp.Context).ToString());
        }

        if(LabelButton != null)
        {
            LabelButton.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_PowerUp.ButtonName).ToString());
			// ID 1 calls clickPlaneBtn, 2 calls clickShipBtn, 3 calls clickCarrierBtn and 4 calls
			// clickTechnologyBtn. Other IDs keep the prefab's function name, and an ID that is not
			// an integer makes int.Parse throw.
			if(int.Parse(line.GetRowField(ExlField_PowerUp.ID).ToString()) == 1)
			{
				this.GetComponent<UIButtonMessage>().functionName = "clickPlaneBtn";
			}
			if(int.Parse(line.GetRowField(ExlField_PowerUp.ID).ToString()) == 3)
			{
				this.GetComponent<UIButtonMessage>().functionName = "clickCarrierBtn";
			}
			if(int.Parse(line.GetRowField(ExlField_PowerUp.ID).ToString()) == 2)
			{
				ShipShowObj.SetActive(true);
				this.GetComponent<UIButtonMessage>().functionName = "clickShipBtn";
			}
			if(int.Parse(line.GetRowField(ExlField_PowerUp.ID).ToString()) == 4)
			{
                this.GetComponent<UIButtonMessage>().functionName = "clickTechnologyBtn";
			}

        }
		
        _JumpPrefab = line.GetRowField(ExlField_PowerUp.JumpPrefab).ToString();	
		
        this.gameObject.name += line.GetRowField(ExlField_PowerUp.ID).ToString();
    }
	
    void OnClickJumpPrefab()
    {
    }
}
