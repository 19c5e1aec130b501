/// <summary>
/// VerifyNum clamps v into min and max. BitMoveLeft turns a bit position into a one-bit mask, so 3
/// gives 8. CheckBit ANDs v with f and returns the int, nonzero when the bit is set.
/// </summary>
public class GameMathUtil
{
    /// <summary>
    /// 在min与max中check v的数值
    /// </summary>
    public static float VerifyNum(float v,float min,float max)
    {
        if (v<min)
        {
            v = min;
        }
        else if (v>max)
        {
            v = max;
        }

        return v;
    }

    /// <summary>
    /// 向左移
    /// </summary>
    public static int BitMoveLeft(int v)
    {
        return 1 << v;
    }

    /// <summary>
    /// 检测位是否置1
    /// </summary>
    public static int CheckBit(int v, int f)
    {
        return v&f;
    }

}
