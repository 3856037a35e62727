using System;


namespace LoginDWDLL
{
    /// <summary>
    /// One entry of the game list in the login replies, read in field order: gameid, type,
    /// content.
    /// </summary>
    public class GameInfo
    {
        public int gameid;//游戏id
        public int type;//0:已解锁
        public String content;
    }
}
