/*
 * Maps quality indices 0 to 10 to colours, in two parallel tables: hex strings for text markup and
 * Color values. The static constructor allocates both arrays and fills them before first use.
 * Index 0 differs between the tables: the hex entry is black, while the Color entry is fully
 * transparent.
 */
using UnityEngine;

public class SelectColor
{
    public static readonly string[] _ColorStrOfQuality;
    public static readonly Color[] _ColorOfQuality;

    static SelectColor()
    {
        _ColorStrOfQuality = new string[11];
        _ColorOfQuality = new Color[11];
        // Running here guarantees both tables are filled before any other member is touched.
        InitColor();
    }

    /// <summary>
    /// Public, so it can be called again; it rewrites the same values each time.
    /// </summary>
    public static void InitColor()
    {
        _ColorStrOfQuality[0] = "000000"; // normal                
        _ColorStrOfQuality[1] = "a9a9a9"; // 0xa9a9a9             
        _ColorStrOfQuality[2] = "ffffff"; // 0xffffff             
        _ColorStrOfQuality[3] = "00ff00"; // 0x00ff00             
        _ColorStrOfQuality[4] = "0070dd"; // 0x0070dd             
        _ColorStrOfQuality[5] = "a335ee"; // 0xa335ee             
        _ColorStrOfQuality[6] = "ff9b00"; // 0xff9b00
        _ColorStrOfQuality[7] = "ff0000";
        _ColorStrOfQuality[8] = "ffff00";
        _ColorStrOfQuality[9] = "e10ed0";
        _ColorStrOfQuality[10] = "b4820f";
        _ColorOfQuality[0] = Color.clear;
        // Component values are rounded from the hex bytes: 0xa9 / 255 is about 0.663 but is
        // written 0.67, so the Color and string entries can differ slightly.
        _ColorOfQuality[1] = new Color(0.67f, 0.67f, 0.67f);//( 0xa9a9a9)    
        _ColorOfQuality[2] = Color.white;
        _ColorOfQuality[3] = Color.green;
        _ColorOfQuality[4] = new Color(0f, 0.44f, 0.87f);//( 0x0070dd)      
        _ColorOfQuality[5] = new Color(0.64f, 0.207f, 0.933f);// ( 0xa335ee )    
        _ColorOfQuality[6] = new Color(1f, 0.608f, 0f);//( 0xff9b00 )   
        _ColorOfQuality[7] = Color.red;
        _ColorOfQuality[8] = Color.yellow; // 0xffff00                   
        _ColorOfQuality[9] = new Color(1f, 0.054f, 0.815f); //0xe10ed0       
        _ColorOfQuality[10] = new Color(0.705f, 0.509f, 0.058f); // 0xb4820f  
    }
}
