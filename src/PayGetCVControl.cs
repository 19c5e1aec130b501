/*
 * Drives one carrier entry in a pay reward view. Init builds a placeholder level-1 record for the
 * description panel and shows one star per quality point. SetIsActive tints the icon, name and
 * frame either dimmed or by quality, and SetDesActive shows the description panel. Stars are
 * cached in a five-slot array and reused by toggling them active rather than being destroyed, and
 * the star prefab is loaded once, on first need.
 */
using UnityEngine;
using Pay;

public class PayGetCVControl : MonoBehaviour
{
    public UITexture CVIcon;
    public UILabel CVName;
    public UISprite CVPinZhiDi;
    public CVSortSpColor cvSprControl;
    public CVDesPanel CVDesObj;
    public UIGrid StarGrid;

    private int curInfoId;
    private GameObject _StarPrefab;
    /// <summary>
    /// Set after the description panel has been reparented once, so repeated calls do not move it
    /// further up the hierarchy.
    /// </summary>
    private bool ChangParent = false;
    /// <summary>
    /// Star cache; a null slot marks the end of the stars created so far.
    /// </summary>
    private UISprite[] _StarGridChilds = new UISprite[5];

    /// <summary>
    /// The description panel gets a synthetic record with exp 0 and level 1 instead of server data;
    /// only infoId comes from the caller.
    /// </summary>
    public void Init(int infoId)
    {
        net_pb.S2CAirCraftCarrier tempCVInfo  = new net_pb.S2CAirCraftCarrier();
        tempCVInfo.exp = 0;
        tempCVInfo.infoId = infoId;
        tempCVInfo.level = 1;
        CVDesObj.Init(tempCVInfo);

        int quality = ExlField_CVData.GetQuality(infoId);
        SetStarByQualityOld(quality);
    }

    /// <summary>
    /// Hides all cached stars, then activates or creates one per quality point. For example,
    /// quality 3 shows three stars named star0, star1 and star2 before the grid repositions them.
    /// </summary>
    public void SetStarByQualityOld(int qualityOld)
    {
        int offset = 0;
        if (StarGrid == null)
        {
            return;
        }
        SetStarsActive(false);
        for (int i = 0; i < qualityOld; i++)
        {
            UISprite newIcon = GetFreeStar();
            newIcon.gameObject.name = "star" + offset;
            offset++;

        }
        StarGrid.Reposition();
    }
    /// <summary>
    /// Returns the first inactive cached star after activating it. If the scan reaches an empty
    /// slot, a new star is instantiated under the grid and stored in that slot.
    /// </summary>
    private UISprite GetFreeStar()
    {
        int tempNum = 0;
        for (int i = 0; i < _StarGridChilds.Length; ++i)
        {
            tempNum = i;
            if (_StarGridChilds[i] == null)
            {
                break;
            }
            if (!_StarGridChilds[i].gameObject.activeSelf)
            {
                _StarGridChilds[i].gameObject.SetActive(true);
                return _StarGridChilds[i]; //返回空闲ICON
            }
        }

        if (_StarPrefab == null)
        {
            _StarPrefab = GameAssetCache.LoadPrefab("Prefabs/Base/CVBaseStarsPrefab") as GameObject;
        }
        GameObject newIcon = NGUITools.AddChild(StarGrid.gameObject, _StarPrefab);
        if (newIcon == null)
        {
            return null;
        }
        UISprite sprStar = newIcon.GetComponent<UISprite>();
        if (tempNum > _StarGridChilds.Length - 1)
        {
            return null;
        }
        _StarGridChilds[tempNum] = sprStar;
        return _StarGridChilds[tempNum];
    }
    private void SetStarsActive(bool active)
    {
        for (int i = 0; i < _StarGridChilds.Length; ++i)
        {
            if (_StarGridChilds[i] != null && _StarGridChilds[i].gameObject.activeSelf != active)
            {
                _StarGridChilds[i].gameObject.SetActive(active);
            }
        }
    }
    /// <summary>
    /// The inactive mode blacks out the icon and frame, greys the name and resets both quality
    /// sprites to white. The active mode restores white and picks frame colors for qua 2 to 5; any
    /// other qua leaves the frame and quality sprite colors as they were.
    /// </summary>
    public void SetIsActive(bool active ,int qua)
    {
        if (!active)
        {
            if (CVIcon != null)
            {
                CVIcon.color = new Color(0f, 0f, 0f);
            }
            if (CVName != null)
            {
                CVName.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }
            if (CVPinZhiDi != null)
            {
                CVPinZhiDi.color = new Color(0f, 0f, 0f);
            }
            cvSprControl.SetDiColor(new Color(1f, 1f, 1f));
            cvSprControl.SetPinColor(new Color(1f, 1f, 1f));

        }
        else
        {

            if (CVIcon != null)
            {
                CVIcon.color = new Color(1f, 1f, 1f);
            }
            if (CVName != null)
            {
                CVName.color = new Color(1f, 1f, 1f);
            }

            if (qua == 2)
            {
                CVPinZhiDi.color = new Color(0.09411765f, 0.5529412f, 0.01568628f);
                cvSprControl.SetPinColor(new Color(0.427451f, 0.9647059f, 0.2352941f));
                cvSprControl.SetDiColor(new Color(0.3882353f, 0.8588235f, 0.2039216f));
            }
            else if (qua == 3)
            {
                CVPinZhiDi.color = new Color(0.0627451f, 0.3803922f, 0.6784314f);
                cvSprControl.SetPinColor(new Color(0.4117647f, 0.7843137f, 0.9647059f));
                cvSprControl.SetDiColor(new Color(0.05882353f, 0.572549f, 1));
            }
            else if (qua == 4)
            {
                CVPinZhiDi.color = new Color(0.5372549f, 0.1215686f, 0.5098039f);
                cvSprControl.SetPinColor(new Color(0.9529412f, 0.4117647f, 0.9647059f));
                cvSprControl.SetDiColor(new Color(1,0.2666667f,0.9803922f));
            }
            else if (qua == 5)
            {
                CVPinZhiDi.color = new Color(0.8313726f, 0.2941177f, 0f);
                cvSprControl.SetPinColor(new Color(1f,0.5568628f,0f));
                cvSprControl.SetDiColor(new Color(0.8392157f, 0.2588235f, 0f));
            }
        }
    }

    /// <summary>
    /// On the first call the panel is moved five parents up and set to local y -300, so it is
    /// positioned relative to that ancestor instead of this entry.
    /// </summary>
    public void SetDesActive(bool active)
    {
        if (!ChangParent)
        {
            ChangParent = true;
            CVDesObj.transform.parent = CVDesObj.transform.parent.parent.parent.parent.parent;
            CVDesObj.transform.localPosition = new Vector3(0f, -300f, 0f);
        }
        CVDesObj.SetDesActive(active);

    }

    /// <summary>
    /// Opens the description panel; after the first call this only re-shows it without moving it
    /// again.
    /// </summary>
    private void OnClickCVDes()
    {
        SetDesActive(true);
    }

}
