/*
 * Fills one row of point-earning info: Des gets the description text and PointNum gets the point
 * value formatted by ToQianFenHaoString.
 */
using UnityEngine;

public class ActivityGetPoints : MonoBehaviour
{
    public UILabel Des;
    public UILabel PointNum;

	void Start () {
		
	}
	
	void Update () {
		
	}

    /// <summary>
    /// 初始化积分获取游戏玩法
    /// </summary>
    public void InitGetPoint(int point, string getway)
    {
        Des.text = getway;
        PointNum.text = point.ToQianFenHaoString();
    }


}
