/*
 * Keeps its own copied list of game entries from GameInfo arrays and answers whether a game id
 * counts as unlocked.
 */
using System.Collections.Generic;
using LoginDWDLL;

public class DataGameList
{
    /// <summary>
    /// Init sets this false, and no method here sets it to anything else.
    /// </summary>
    private bool isShowTestObj;
    private List<GameInfo> gameInfoList = new List<GameInfo>();

    public void Init()
    {
        isShowTestObj = false;
    }

    public void Clear()
    {
        gameInfoList.Clear();
    }

    /// <summary>
    /// Copies content, gameid and type into new GameInfo objects, so later changes to the passed
    /// array do not reach this list; a null array keeps the previous list.
    /// </summary>
    public void SaveGameInfoList(GameInfo[] _gameInfoArray)
    {
        if (_gameInfoArray != null)
        {
            gameInfoList.Clear();
            for (int i = 0; i < _gameInfoArray.Length; ++i)
            {
                GameInfo _info = new GameInfo();
                _info.content = _gameInfoArray[i].content;
                _info.gameid = _gameInfoArray[i].gameid;
                _info.type = _gameInfoArray[i].type;
                gameInfoList.Add(_info);
            }
        }
    }

    /// <summary>
    /// 获取游戏列表
    /// </summary>
    /// <returns></returns>
    public List<GameInfo> GetGameInfoList()
    {
        return gameInfoList;
    }

    /// <summary>
    /// The first entry with that gameid decides: type 0 means unlocked, while any other type or an
    /// absent id gives false.
    /// </summary>
    public bool IsUnlockGame(int _gameID)
    {
        for (int i = 0; i < gameInfoList.Count; ++i)
        {
            if (gameInfoList[i].gameid == _gameID)
            {
                if (gameInfoList[i].type == 0)
                {
                    return true;
                }
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// 是否现实测试服入口
    /// </summary>
    /// <returns></returns>
    public bool IsShowTestObj()
    {
        return isShowTestObj;
    }
}
