/*
 * Holds a charge address and a list of prices that SaveIosPrice parses from "ID:price" pieces
 * joined by '|'. The ID lookups read that list and return the first entry whose ID matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataCharge
{
    /// <summary>
    /// Kept in memory only; Clear empties the price list but leaves this address.
    /// </summary>
    private string chargeAddress = "";
    private List<DataChargeIosPrice> iosPriceList = new List<DataChargeIosPrice>();

    public void Init()
    {

    }

    public void Clear()
    {
        iosPriceList.Clear();
    }

    //保存充值地址
    public void SaveChargeAddress(string _address)
    {
        chargeAddress = _address;
    }

    //获取充值地址
    public string GetChargeAddress()
    {
        return chargeAddress;
    }

    /// <summary>
    /// 保存IOS的价格列表
    /// </summary>
    /// <param name="_data"></param>
    ///1:RMB6|2:RMB30|3:RMB68|4:RMB198|5:RMB328|6:RMB648
    public void SaveIosPrice(string _data)
    {
        // Null or empty input returns early and keeps the previous list; any other input replaces
        // it. Pieces with fewer than two ':' parts are skipped.
        if (!string.IsNullOrEmpty(_data))
        {
            iosPriceList.Clear();
            List<string> _info = MyGirl.utilString.CutString(_data, '|');
            if (_info != null && _info.Count > 0)
            {
                for (int i = 0; i < _info.Count; ++i)
                {
                    List<string> _priceInfo = MyGirl.utilString.CutString(_info[i], ':');
                    if (_priceInfo != null && _priceInfo.Count >= 2)
                    {
                        // For a piece whose parts are "3" and "RMB68.00", the replace gives
                        // "RMB68", the flag becomes "RMB" and the price "68". Every ".00" in the
                        // text is removed, not only a trailing one.
                        _priceInfo[1] = _priceInfo[1].Replace(".00", "");
                        DataChargeIosPrice _price = new DataChargeIosPrice();
                        _price.ID = _priceInfo[0];
                        _price.flag = GetPriceFlagString(_priceInfo[1]);
                        _price.price = GetPriceString(_priceInfo[1]);
                        iosPriceList.Add(_price);
                    }
                }
            }
        }
    }

    public bool IsHaveIosPrice(string _iosID)
    {
        if (iosPriceList != null && iosPriceList.Count > 0)
        {
            for (int i = 0; i < iosPriceList.Count; ++i)
            {
                if (iosPriceList[i].ID == _iosID)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public DataChargeIosPrice GetIosPrice(string _iosID)
    {
        if (iosPriceList != null && iosPriceList.Count > 0)
        {
            for (int i = 0; i < iosPriceList.Count; ++i)
            {
                if (iosPriceList[i].ID == _iosID)
                {
                    return iosPriceList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the text before the first digit or '.'; if the text starts with a digit or has none,
    /// the index stays 0 and the flag is "".
    /// </summary>
    private string GetPriceFlagString(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            int _stringIndex = 0;
            for (int i = 0; i < _str.Length; ++i)
            {
                if (_str[i] == '0' || _str[i] == '1' || _str[i] == '2' || _str[i] == '3' || _str[i] == '4' || _str[i] == '5' || _str[i] == '6' || _str[i] == '7' || _str[i] == '8' || _str[i] == '9' || _str[i] == '.')
                {
                    _stringIndex = i;
                    break;
                }
            }
            return _str.Substring(0, _stringIndex);
        }
        return "";
    }

    /// <summary>
    /// Returns the text from the first digit or '.' to the end; with no digit at all, the whole
    /// string comes back, e.g. "RMB" gives "RMB".
    /// </summary>
    private string GetPriceString(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            int _stringIndex = 0;
            for (int i = 0; i < _str.Length; ++i)
            {
                if (_str[i] == '0' || _str[i] == '1' || _str[i] == '2' || _str[i] == '3' || _str[i] == '4' || _str[i] == '5' || _str[i] == '6' || _str[i] == '7' || _str[i] == '8' || _str[i] == '9' || _str[i] == '.')
                {
                    _stringIndex = i;
                    break;
                }
            }
            return _str.Substring(_stringIndex, _str.Length - _stringIndex);
        }
        return "";
    }

}
