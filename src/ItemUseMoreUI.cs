using UnityEngine;

/// <summary>
/// Picks how many of an item to use (Prefabs/Items/ItemUseMoreUI, a window over the item
/// window): a slider from the minimum to the owned count, and an OK that hands the count and the
/// item to the caller.
/// </summary>
public class ItemUseMoreUI : ComponentBase
{
    /// <summary>count and itemId are boxed ints, in the order the item window's use takes them.</summary>
    public delegate void OnUseCount(object count, object itemId);

    public UISlider CountSlider;
    public UILabel CountLab;
    public UILabel NameLab;

    private int _MinCount = 1;
    private int _MaxCount = 1;
    private int _Count = 1;
    private int _ItemId;
    private OnUseCount _Callback;

    void OnEnable()
    {
        EventDelegate.Add(CountSlider.onChange, SliderChange);
    }

    void OnDisable()
    {
        EventDelegate.Remove(CountSlider.onChange, SliderChange);
    }

    /// <summary>
    /// Starts at the highest count: the slider's full range is minCount to maxCount.
    /// </summary>
    public void Init(int minCount, int maxCount, int itemId, OnUseCount callback)
    {
        _MinCount = minCount;
        _MaxCount = maxCount < minCount ? minCount : maxCount;
        _ItemId = itemId;
        _Callback = callback;
        NameLab.text = ExlField_Item.GetItemName(itemId);
        SetCount(_MaxCount);
        CountSlider.value = 1f;
    }

    void SliderChange()
    {
        if (_MaxCount == _MinCount)
        {
            SetCount(_MinCount);
            return;
        }
        SetCount(_MinCount + Mathf.RoundToInt(CountSlider.value * (_MaxCount - _MinCount)));
    }

    void SetCount(int count)
    {
        _Count = Mathf.Clamp(count, _MinCount, _MaxCount);
        CountLab.text = _Count + "/" + _MaxCount;
    }

    public void ClickAdd()
    {
        SetCount(_Count + 1);
        SetSlider();
    }

    public void ClickSub()
    {
        SetCount(_Count - 1);
        SetSlider();
    }

    void SetSlider()
    {
        if (_MaxCount > _MinCount)
        {
            CountSlider.value = (float)(_Count - _MinCount) / (_MaxCount - _MinCount);
        }
    }

    /// <summary>
    /// Closes the window, then uses the chosen count.
    /// </summary>
    public void ClickOK()
    {
        OnUseCount callback = _Callback;
        _Callback = null;
        WorldUIMain.Instance.CloseWindowsBase(this);
        if (callback != null)
        {
            callback(_Count, _ItemId);
        }
    }

    public void ClickClose()
    {
        _Callback = null;
        WorldUIMain.Instance.CloseWindowsBase(this);
    }
}
