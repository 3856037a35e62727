/*
 * String helpers for delimited splitting, digit lists, whitespace stripping and Unity rich-text
 * color tags. The Cut* methods share one loop: find the next delimiter, keep the text before it,
 * drop that text and the delimiter, and repeat until none remains. Empty pieces are kept, and null
 * or empty input gives null. The color-tag helpers look only at the first "<color=#" and first
 * "</color>", so each call handles just one tag pair.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZL_UtilString
{
    public void Init()
    {

    }

    /// <summary>
    /// Cuts at the first '.', so "12.75" gives "12"; text without a dot is returned whole, and null
    /// or empty gives null.
    /// </summary>
    public string GetNumberPointLeft(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            int findIndex = _str.IndexOf(".");

            if (findIndex != -1)
            {
                return _str.Substring(0, findIndex);
            }

            return _str;
        }

        return null;
    }

    /// <summary>
    /// "a,,b" gives "a", "", "b", and a trailing delimiter as in "a," yields a final empty piece.
    /// </summary>
    public List<string> CutString(string _str, char _cutFlay)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            List<string> list = new List<string>();

            while (true)
            {
                int findIndex = _str.IndexOf(_cutFlay);

                 if (findIndex == -1)
                {
                    list.Add(_str);

                    break;
                }
                else
                {
                    string tempStr = _str.Substring(0, findIndex);

                    list.Add(tempStr);

                    _str = _str.Substring(findIndex + 1, _str.Length - findIndex - 1);
                }
            }

            return list;
        }

        return null;
    }

    /// <summary>
    /// Each piece goes through int.Parse, so an empty or non-numeric piece throws a
    /// FormatException.
    /// </summary>
    public List<int> CutStringToInt(string _str, char _cutFlay)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            List<int> list = new List<int>();

            while (true)
            {
                int findIndex = _str.IndexOf(_cutFlay);

                 if (findIndex == -1)
                {
                    list.Add(int.Parse(_str));

                    break;
                }
                else
                {
                    string tempStr = _str.Substring(0, findIndex);

                    list.Add(int.Parse(tempStr));

                    _str = _str.Substring(findIndex + 1, _str.Length - findIndex - 1);
                }
            }

            return list;
        }

        return null;
    }

    public List<float> CutStringToFloat(string _str, char _cutFlay)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            List<float> list = new List<float>();

            while (true)
            {
                int findIndex = _str.IndexOf(_cutFlay);

                 if (findIndex == -1)
                {
                    list.Add(float.Parse(_str));

                    break;
                }
                else
                {
                    string tempStr = _str.Substring(0, findIndex);

                    list.Add(float.Parse(tempStr));

                    _str = _str.Substring(findIndex + 1, _str.Length - findIndex - 1);
                }
            }

            return list;
        }

        return null;
    }

    /// <summary>
    /// Splits the decimal text into one-character strings, e.g. 305 gives "3", "0", "5".
    /// </summary>
    public List<string> CutIntToString(int _number)
    {
        string strnumber = _number.ToString();

        List<string> list = new List<string>();

        for (int i = 0; i < strnumber.Length; i++)
        {
            list.Add(strnumber.Substring(i, 1));
        }

        return list;
    }

    /// <summary>
    /// _color is hex without the '#', e.g. ("ff0000", "Hi") gives
    /// "&lt;color=#ff0000&gt;Hi&lt;/color&gt;".
    /// </summary>
    public string RichColor(string _color, string _content)
    {
        return "<color=#" + _color + ">" + _content + "</color>";
    }

    /// <summary>
    /// Removes spaces, '\n' and tabs; '\r' and other whitespace remain.
    /// </summary>
    public string DelEmptyEnter(string _str)
    {
        string _result = _str.Replace(" ", "");

        _result = _result.Replace("\n", "");

        _result = _result.Replace("\t", "");

        return _result;
    }

    /// <summary>
    /// Reads the text as hex and takes the low 24 bits: "ff8000" gives r 255, g 128, b 0, i.e.
    /// Color(1, 0.502, 0) with alpha 1. Non-hex text throws.
    /// </summary>
    public Color StringToColor(string _color)
    {
        int _int = System.Convert.ToInt32(_color, 16);

        float _r = (_int & 0xff0000) >> 16;
        float _g = (_int & 0xff00) >> 8;
        float _b = (_int & 0xff);

        return new Color((_r / 255), (_g / 255), (_b / 255));
    }

    /// <summary>
    /// Returns the text between "&lt;color=#" and the next '&gt;', e.g. "ff0000" for
    /// "&lt;color=#ff0000&gt;Hi&lt;/color&gt;"; null if either tag or the '&gt;' is missing.
    /// </summary>
    public string GetRichTextColorString(string _string)
    {
        string startStr = "<color=#";

        string endStr = "</color>";

        int startIndex = _string.IndexOf(startStr);

        int endIndex = _string.IndexOf(endStr);

        if (startIndex != -1 && endIndex != -1)
        {
            int flayIndex = _string.IndexOf(">", startIndex);

            if (flayIndex != -1)
            {
                return _string.Substring(startIndex + startStr.Length, flayIndex - startIndex - startStr.Length);
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    public Color GetRichTextColor(string _string)
    {
        // Without a color, new Color() is returned, all four channels 0.
        string colorString = GetRichTextColorString(_string);

        if (!string.IsNullOrEmpty(colorString))
        {
            return StringToColor(colorString);
        }
        else
        {
            return new Color();
        }
    }

    /// <summary>
    /// Uses the first '&gt;' after the opening tag. For "&lt;color=#ff0000&gt;Hi&lt;/color&gt;":
    /// '&gt;' is at 14 and "&lt;/color&gt;" at 17, so the length is 17-14-1 = 2, giving "Hi".
    /// </summary>
    public string DelRichTextColor(string _string)
    {
        string startStr = "<color=#";

        string endStr = "</color>";

        int startIndex = _string.IndexOf(startStr);

        int endIndex = _string.IndexOf(endStr);

        if (startIndex != -1 && endIndex != -1)
        {
            int flayIndex = _string.IndexOf(">", startIndex);

            if (flayIndex != -1)
            {
                // Text before the opening tag and after "</color>" is dropped, e.g.
                // "x<color=#f00>Hi</color>y" gives "Hi"; without both tags the input returns
                // unchanged.
                _string = _string.Substring(flayIndex + 1, endIndex - flayIndex - 1);

                return _string;
            }
        }

        return _string;
    }

    /// <summary>
    /// True when "&lt;color=#" and "&lt;/color&gt;" both occur anywhere, in either order.
    /// </summary>
    public bool IsRichTextColor(string _string)
    {
        string startStr = "<color=#";

        string endStr = "</color>";

        int startIndex = _string.IndexOf(startStr);

        int endIndex = _string.IndexOf(endStr);

        if (startIndex != -1 && endIndex != -1)
        {
            int flayIndex = _string.IndexOf(">");

            if (flayIndex != -1)
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// 是否是汉字
    /// </summary>
    /// <param name="_char">要检测的字符</param>
    /// <returns>检测结果,true表示是汉字,false表示不是汉字</returns>
    public bool ISChinese(char _char)
    {
        // Both bounds count as Chinese; surrogate halves of characters beyond 0xFFFF fall above
        // the range and give false.
        if (_char < 0x4e00 || _char > 0x9fa5)
        {
            return false;
        }

        return true;
    }
}
