/*
 * Shows a row of star sprites under a target object. The static entry points read the count from a
 * plane or chip row, or take it directly, and AddPlanStars reuses the first PlaneStarsManager
 * among the target's direct children or instantiates the stars prefab. SetStars matches the Grid's
 * children to the count by hiding extras or adding copies of stars, then sets their depth. It
 * shifts the grid to align the row left, center or right on the anchor, and reparents parentObj to
 * the target with the given position and scale. It returns where the next object should go for
 * left or right alignment, and zero for center.
 */
using UnityEngine;
using net_pb;

public class PlaneStarsManager : MonoBehaviour
{
    public GameObject parentObj;
    public GameObject stars;

    public UIGrid Grid;

    public enum AlignType
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// 生成
    /// </summary>
    /// <param name="count"></param>
    /// <param name="depth"></param>
    /// <param name="parentTransform"></param>
    /// <param name="localPosition"></param>
    /// <returns>下一个生成物体的位置</returns>
    private Vector3 SetStars(int count, int depth, Transform parentTransform, Vector3 localPosition, float scale = 1f, PlaneStarsManager.AlignType alignType = AlignType.Center)
    {
        // A positive difference means surplus children to hide; a negative one means copies to
        // add.
        int difCount = Grid.transform.childCount - count;

        if (difCount > 0)  //超出显示计数
        {
            int maxCount = difCount;
            // Walks from the last child backwards and hides the first difCount it visits; e.g. 5
            // children and count 3 hide children 4 and 3 and show 0 to 2.
            for (int i = Grid.transform.childCount - 1; i >= 0; i--)
            {
                Grid.transform.GetChild(i).gameObject.SetActive(!(maxCount-- > 0));
            }
        }
        else if (difCount < 0)
        {
            for (int i = 0; i < -difCount; i++)
            {
                NGUITools.AddChild(Grid.gameObject, stars);
            }
        }

		// After adding, or when the count already matches, every child is made visible.
		if(difCount <= 0)
        for (int i = 0; i < Grid.transform.childCount; i++)
        {
            Grid.transform.GetChild(i).gameObject.SetActive(true);
        }

        //设置深度
        for (int i = 0; i < Grid.transform.childCount; i++)
        {
            GameObject child = Grid.transform.GetChild(i).gameObject;
            // Only visible stars get the depth, and each child needs a UISprite.
            if (child.activeSelf)
            {
                UISprite sprite = child.GetComponent<UISprite>();
                sprite.depth = depth;
            }
        }

        //设置位置&对位
        float starArea = stars.GetComponent<UIWidget>().localSize.x;
        // The star prefab's widget width is used as both cell width and cell height.
        Grid.cellWidth = starArea;
        Grid.cellHeight = starArea;
        float areaSize = starArea * count;
        float firstPlace = starArea / 2;
        if (alignType != AlignType.Left)
        {
            // Center shifts by half the row width, Right by the full width: width 20 and count 3
            // give 10 for Left, -20 for Center and -50 for Right.
            firstPlace += alignType == AlignType.Center ? -areaSize / 2 : -2 * areaSize / 2;
        }

        float gridLocalPosY = Grid.transform.localPosition.y;
        float gridLocalPosZ = Grid.transform.localPosition.z;
        Grid.transform.localPosition = new Vector3(firstPlace, gridLocalPosY, gridLocalPosZ);

        Grid.Reposition();
        Grid.repositionNow = true;

        // The holder takes the target's layer so it renders with the target.
        NGUITools.SetLayer(parentObj, parentTransform.gameObject.layer);
        parentObj.transform.parent = parentTransform;
        parentObj.transform.localPosition = localPosition;
        parentObj.transform.localScale = new Vector3(scale,scale,1);
        parentObj.transform.localRotation = Quaternion.identity;

        if (alignType == AlignType.Left || alignType == AlignType.Right)
        {
            // The next position is one row width further along, scaled: x 100, width 60 and scale
            // 0.5 give 130 for Left and 70 for Right.
            float nextX = parentObj.transform.localPosition.x + ((alignType == AlignType.Left) ? areaSize : -areaSize) * scale;
            float nextY = parentObj.transform.localPosition.y;
            float nextZ = parentObj.transform.localPosition.z;
            return new Vector3(nextX, nextY, nextZ);
        }
        return Vector3.zero;
    }

   public static Vector3 AddPlanStarsByPlaneId(int planeId, int depth, GameObject parentGameObject, Vector2 localPosition, float scale = 1f, AlignType alignType = AlignType.Center)
   {
        ExlRow row = ExlDataMgr.AirPlane.GetRowById(planeId);
        int planeStart = (int)row.GetRowField(ExlField_AirPlane.PlaneStart);
        // A PlaneStart of -1 means no stars: it returns zero without creating anything.
        if (planeStart == -1) return Vector3.zero;

        if (parentGameObject == null)
        {
            return Vector3.zero;
        }

        return AddPlanStars(planeStart, depth, parentGameObject, localPosition, scale, alignType);
    }

    public static Vector3 AddPlanStarsByChipId(int chipId, int depth, GameObject parentGameObject, Vector2 localPosition, float scale = 1f, AlignType alignType = AlignType.Center)
    {
        ExlRow row = ExlDataMgr.AirPlaneMake.GetRowById(chipId);
        int planeStart = (int)row.GetRowField(ExlField_AirPlaneMake.ChipStart);
        // A ChipStart of -1 likewise returns zero without creating anything.
        if (planeStart == -1) return Vector3.zero;

        if (parentGameObject == null)
        {
            return Vector3.zero;
        }

        return AddPlanStars(planeStart, depth, parentGameObject, localPosition, scale, alignType);
    }

    /// <summary>
    /// 添加星星
    /// </summary>
    /// <param name="count">显示个数</param>
    /// <param name="localPosition"></param>
    /// <returns>下一个生成物体的位置</returns>
    public static Vector3 AddPlanStars(int count, int depth, GameObject parentGameObject, Vector2 localPosition, float scale = 1f, AlignType alignType = AlignType.Center)
    {
        Transform starPanelPriority = parentGameObject.transform;
        PlaneStarsManager spawneObj = null;

        // Only direct children are searched, and the first manager found is reused.
        for (int i = 0; i < starPanelPriority.childCount; i++)
        {
            spawneObj = starPanelPriority.GetChild(i).GetComponent<PlaneStarsManager>();
            if (spawneObj != null) break;
        }

        if (spawneObj == null)
        {
            //创建父物体
            GameObject spawne = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Factory/AirPlaneStarsPrefab");
            // Returns zero if the prefab cannot be loaded.
            if (spawne == null) return Vector3.zero;
            spawne = (GameObject)UnityEngine.GameObject.Instantiate(spawne);
            spawneObj = spawne.GetComponent<PlaneStarsManager>();
        }

        return spawneObj.SetStars(count, depth, parentGameObject.transform, new Vector3(localPosition.x, localPosition.y, 0), scale, alignType);
    }
}
