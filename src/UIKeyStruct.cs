/*
 * Serializable key entry holding a frame, a transform and the sprite, texture, colour, pivot,
 * depth and size values for one UI element.
 */
using UnityEngine;
using System;

[Serializable]
public class UIKeyStruct
{
    //组件数组,第多少帧，变换坐标
    public float keys;

    public int Frame;

    public Transform _Transform;

    //UIATLAS
    public UIAtlas _UIAtlas;

    //sprite名称
    public string _SpriteName;

    public UnityEngine.Texture _Texture;

    public UIBasicSprite.Type _Type;

    public EUIComponentType _ComponentType = EUIComponentType.EUISpite;

    //颜色变化
    public Color _Color;

    //中心位置偏移
    public UIWidget.Pivot _Pivot;

    //深度调整
    public int _Depth;

    public Vector2 _Size;
}
