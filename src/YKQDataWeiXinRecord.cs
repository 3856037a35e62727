/*
 * One story event ID with the selections made in it, as filled in by YKQDataWeiXin.
 */
using System.Collections.Generic;

public class YKQDataWeiXinRecord
{
    public int eventID;
    public List<int> selectList;
}
