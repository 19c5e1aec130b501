/*
 * Formats 64-bit amounts as display text. ToQianFenHaoString inserts thousands separators.
 * CoinFormat abbreviates to one decimal with a K, M or B suffix chosen by digit count.
 * CoinFormat_new abbreviates only from eight digits and otherwise falls back to separators.
 * StrLength trims the abbreviated number's text before the suffix is appended.
 */
using UnityEngine;
using System;

public class GameCoinUtil
{
    /// <summary>
    /// Digit counts at which each suffix starts: 4 digits for K, 7 for M and 10 for B.
    /// </summary>
    const int KLENGTH = 4;
    const int MLENGTH = 7;
    const int BLENGTH = 10;
    const int K = 1000;
    const int M = 1000 * 1000;
    const int B = 1000 * 1000 * 1000;
    const int KEEP = 1;


    public GameCoinUtil()
    {

    }

    /// <summary>
    /// Splits out each power of 1000 by division and remainder. The d3 format zero-pads inner
    /// groups, so 1002003 becomes "1,002,003".
    /// </summary>
    public static string ToQianFenHaoString(Int64 num)
    {
        string s = string.Empty;
        if (num >= B)
        {
            s = string.Format("{0:d},{1:d3},{2:d3},{3:d3}", num / B, num % B / M, num % M / K, num % K);
        }
        else if (num >= M)
        {
            s = string.Format("{0:d},{1:d3},{2:d3}", num / M, num % M / K, num % K);
        }
        else if (num >= K)
        {
            s = string.Format("{0:d},{1:d3}", num / K, num % K);
        }
        else
        {
            s = num.ToString();
        }

        return s;
    }
    public static double Tofraction(float number)
    {

        return Math.Round((double)number, 1);
        
    }

    public static string CoinFormat(Int64 number)
    {
        string t = string.Empty;
        // The branch is chosen by the length of the decimal string, so a minus sign counts as one
        // digit.
        int count = number.ToString().Length;
        if (count >= BLENGTH)
        {
            float static_Number = (float)number / 1000000000;
           double number_fraction = Math.Round((double)static_Number, 1);
            t = number_fraction.ToString();
            t = StrLength(t) + "B";
        }
        else if (count >= MLENGTH)
        {
            float static_Number = (float)number / 1000000;
            double number_fraction = Math.Round((double)static_Number, 1);
            // Rounding can carry into the next unit: 999,960,000 gives 999.96, which rounds to
            // 1000. It is then rescaled to 1 and shown as "1B" instead of "1000M".
            if (number_fraction >= 1000)
            {
                static_Number = (float)number_fraction / 1000;
                number_fraction = Math.Round((double)static_Number, 1);
                t = number_fraction.ToString();
                t = StrLength(t) + "B";
            }
            else
            {   
                t = number_fraction.ToString();
                t = StrLength(t) + "M";
            }

        }
        else if (count >= KLENGTH)
        {
            float static_Number = (float)number / (float)K;
            double number_fraction = Math.Round((double)static_Number, 1);
            // The same carry one unit lower: 999,950 rounds to 1000.0 K and is shown as "1M".
            if (number_fraction >= 1000)
            {
                static_Number = (float)number_fraction / 1000;
                number_fraction = Math.Round((double)static_Number, 1);
                t = number_fraction.ToString();
                t = StrLength(t) + "M";
            }
            else
            {
                t = number_fraction.ToString();
                t = StrLength(t) + "K";
            }
        }
        else
        {
            t = number.ToString();
        }
        return t;
    }

    public static string CoinFormat_new(Int64 number)
    {
        string t = string.Empty;
        int count = number.ToString().Length;
        if (count >= BLENGTH)
        {
            float static_Number = (float)number / 1000000000;
            double number_fraction = Math.Round((double)static_Number, 1);
            t = number_fraction.ToString();
            t = StrLength(t) + "B";
        }
        else if (count >= 8)
        {
            float static_Number = (float)number / 1000000;
            double number_fraction = Math.Round((double)static_Number, 1);
            if (number_fraction >= 1000)
            {
                static_Number = (float)number_fraction / 1000;
                number_fraction = Math.Round((double)static_Number, 1);
                t = number_fraction.ToString();
                t = StrLength(t) + "B";
            }
            else
            {
                t = number_fraction.ToString();
                t = StrLength(t) + "M";
            }

        }
        else
        {
            t = ToQianFenHaoString(number);
        }
        return t;
    }

    private static string StrLength(string sTNum)
    {
        string t = sTNum;
        // If a decimal point falls within the first four characters, the text is cut to at most
        // five characters; otherwise it is cut to four. For example, "123.4" stays whole.
        if (sTNum.IndexOf(".") >= 0 && sTNum.IndexOf(".") <= 3)
        {
            if (sTNum.Length >= 5)
            {
                t = sTNum.Substring(0, 5);
            }
        }
        else
        {
            if (sTNum.Length >= 4)
            {
                t = sTNum.Substring(0, 4);
            }
        }
        return t;
    }
}
