/*
 * Shows a city's level number over a background quad. SetNum activates both objects, writes the
 * level, uses PirateColor when isPirte is true and Blue otherwise, and puts one fixed texture from
 * Resources on the background.
 */
using UnityEngine;

public class WorldCityNumUI : MonoBehaviour
{
    /// <summary>
    /// 城等级背景变化
    /// </summary>
    private const string NumTxPath = "Textures/CityNums/";
    /// <summary>
    /// 背景 资源
    /// </summary>
    public GameObject NumBack;
    /// <summary>
    /// 等级文字
    /// </summary>
    public TextMesh Level;
    /// <summary>
    /// 蓝色
    /// </summary>
    private Color Blue = new Color(142f / 255, 232f / 255, 1f, 1f);
    /// <summary>
    /// 海盗颜色
    /// </summary>
    private Color PirateColor = new Color(1f, (108f / 255), 0, 1f);

    public void SetNum(int lvl, bool isPirte = false)
    {
        Level.gameObject.SetActive(true);
        NumBack.SetActive(true);
        Level.text = lvl.ToString();
        if (isPirte)
        {
            Level.color = PirateColor;
        }
        else
        {
            Level.color = Blue;
        }
        // Reading .material gives this renderer its own material instance, so the texture change
        // does not reach other objects that share the material.
        Material mr = NumBack.GetComponent<MeshRenderer>().material;
		Texture nt = Resources.Load("Textures/NewCommonIcons/SJ-mingchengdi") as Texture;
        mr.mainTexture = nt;
    }


}
