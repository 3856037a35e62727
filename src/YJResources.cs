/*
 * Holds assets assigned in the inspector (a video clip, UI image references, audio clips and
 * several sprite and texture lists) and hands them out by lookup. Each sprite getter scans one
 * list in order and returns the first entry whose asset name equals the requested name. It returns
 * null when the list is null, empty or has no match. The fixed-name getters run the same scan with
 * a hard-coded name. The loading-background getters pick a random texture from their list.
 * GetLabel(int) first turns an ID into an icon name through the YJ label config, then scans
 * labelList for that name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class YJResources : MonoBehaviour
{
    public UnityEngine.Video.VideoClip cardVideoClip;

    public RawImage rawImg;
	public Image img;
	public AudioClip bgMusic;
	public AudioClip chapterWinSound;
	public AudioClip chapterLoseSound;
	/// <summary>
	/// Large icons, matched on Sprite.name; because the scan stops at the first match, a duplicate
	/// name makes every later entry with that name unreachable.
	/// </summary>
	public List<Sprite> iconList;
	/// <summary>
	/// Small counterparts of iconList, searched the same way by the GetIconSmall methods.
	/// </summary>
	public List<Sprite> iconSmallList;
	/// <summary>
	/// Loading backgrounds; GetLoadingResBg returns one of them at random on each call.
	/// </summary>
	public List<Texture> loadingResBgList;
	/// <summary>
	/// Second pool of loading backgrounds, used only by GetLoadingResYKQBg.
	/// </summary>
	public List<Texture> loadingResYKQBgList;
	/// <summary>
	/// Searched both by a direct name and by the icon name that the label config gives for an ID.
	/// </summary>
	public List<Sprite> labelList;
	/// <summary>
	/// Chapter number sprites, looked up by exact asset name.
	/// </summary>
	public List<Sprite> chapterNumSpriteList;

	/// <summary>
	/// 初始化
	/// </summary>
	public void Init()
	{

	}

	/// <summary>
	/// 获得根节点
	/// </summary>
	/// <returns></returns>
	public Transform GetYJRoot()
	{
		// Returns this component's own transform, so objects meant to live under the root should
		// be parented to this GameObject.
		return this.transform;
	}

	//获得图标
	public Sprite GetIcon(string _name)
	{
		// A null or empty list skips the scan and falls through to return null; the loop alone
		// would cope with an empty list but not with a null one.
		if(iconList!=null && iconList.Count > 0)
		{
			//获得图片
			for(int a = 0; a < iconList.Count; ++a)
			{
				// Case-sensitive string equality on the asset name, so the argument must match the
				// imported sprite's name exactly.
				if(iconList[a].name == _name)
				{
					return iconList[a];
				}
			}
		}
		// A missing sprite is reported only by this null, so callers must check the result before
		// they assign it to an Image.
		return null;
	}

	//获得图标(好感度)
	public Sprite GetIconFavor()
	{
		if(iconList!=null && iconList.Count > 0)
		{
			//获得图片
			for(int a = 0; a < iconList.Count; ++a)
			{
				// Same scan as GetIcon with a fixed name literal; it gives the same result as
				// calling GetIcon with that string.
				if(iconList[a].name == "好感度")
				{
					return iconList[a];
				}
			}
		}
		return null;
	}

	//获得图标(心情男)
	public Sprite GetIconHeart()
	{
		if(iconList!=null && iconList.Count > 0)
		{
			//获得图片
			for(int a = 0; a < iconList.Count; ++a)
			{
				if(iconList[a].name == "心情男")
				{
					return iconList[a];
				}
			}
		}
		return null;
	}

    //获得图标(精力)
    public Sprite GetIconHealth()
    {
        if (iconList != null && iconList.Count > 0)
        {
            //获得图片
            for (int a = 0; a < iconList.Count; ++a)
            {
                if (iconList[a].name == "精力")
                {
                    return iconList[a];
                }
            }
        }
        return null;
    }

    //获得图标(修养)
    public Sprite GetIconTalent()
    {
        if (iconList != null && iconList.Count > 0)
        {
            //获得图片
            for (int a = 0; a < iconList.Count; ++a)
            {
                if (iconList[a].name == "修养")
                {
                    return iconList[a];
                }
            }
        }
        return null;
    }

    //获得图标(魅力)
    public Sprite GetIconGCharm()
    {
        if (iconList != null && iconList.Count > 0)
        {
            //获得图片
            for (int a = 0; a < iconList.Count; ++a)
            {
                if (iconList[a].name == "魅力")
                {
                    return iconList[a];
                }
            }
        }
        return null;
    }

    //获得图标(心情)
    public Sprite GetIconGHeart()
    {
        if (iconList != null && iconList.Count > 0)
        {
            //获得图片
            for (int a = 0; a < iconList.Count; ++a)
            {
                if (iconList[a].name == "心情")
                {
                    return iconList[a];
                }
            }
        }
        return null;
    }

    //获得图标(活力)
    public Sprite GetIconGHot()
    {
        if (iconList != null && iconList.Count > 0)
        {
            //获得图片
            for (int a = 0; a < iconList.Count; ++a)
            {
                if (iconList[a].name == "活力")
                {
                    return iconList[a];
                }
            }
        }
        return null;
    }




    //获得图标
    public Sprite GetIconSmall(string _name)
	{
		// Same lookup as GetIcon, but over iconSmallList, so a name found in one list may be
		// absent from the other.
		if(iconSmallList!=null && iconSmallList.Count > 0)
		{
			//获得图片
			for(int a = 0; a < iconSmallList.Count; ++a)
			{
				if(iconSmallList[a].name == _name)
				{
					return iconSmallList[a];
				}
			}
		}
		return null;
	}

	//获得图标(好感度)
	public Sprite GetIconSmallFavor()
	{
		if(iconSmallList!=null && iconSmallList.Count > 0)
		{
			//获得图片
			for(int a = 0; a < iconSmallList.Count; ++a)
			{
				// Fixed-name counterpart of GetIconSmall, mirroring GetIconFavor on the small
				// list.
				if(iconSmallList[a].name == "好感度")
				{
					return iconSmallList[a];
				}
			}
		}
		return null;
	}

	//获得图标(心情男)
	public Sprite GetIconSmallHeart()
	{
		if(iconSmallList!=null && iconSmallList.Count > 0)
		{
			//获得图片
			for(int a = 0; a < iconSmallList.Count; ++a)
			{
				if(iconSmallList[a].name == "心情男")
				{
					return iconSmallList[a];
				}
			}
		}
		return null;
	}

    //获得图标(精力)
    public Sprite GetIconSmallHealth()
    {
        if (iconSmallList != null && iconSmallList.Count > 0)
        {
            //获得图片
            for (int a = 0; a < iconSmallList.Count; ++a)
            {
                if (iconSmallList[a].name == "精力")
                {
                    return iconSmallList[a];
                }
            }
        }
        return null;
    }

    //获得图标(修养)
    public Sprite GetIconSmallTalent()
    {
        if (iconSmallList != null && iconSmallList.Count > 0)
        {
            //获得图片
            for (int a = 0; a < iconSmallList.Count; ++a)
            {
                if (iconSmallList[a].name == "修养")
                {
                    return iconSmallList[a];
                }
            }
        }
        return null;
    }

    //获得图标(魅力)
    public Sprite GetIconSmallGCharm()
    {
        if (iconSmallList != null && iconSmallList.Count > 0)
        {
            //获得图片
            for (int a = 0; a < iconSmallList.Count; ++a)
            {
                if (iconSmallList[a].name == "魅力")
                {
                    return iconSmallList[a];
                }
            }
        }
        return null;
    }

    //获得图标(心情)
    public Sprite GetIconSmallGHeart()
    {
        if (iconSmallList != null && iconSmallList.Count > 0)
        {
            //获得图片
            for (int a = 0; a < iconSmallList.Count; ++a)
            {
                if (iconSmallList[a].name == "心情")
                {
                    return iconSmallList[a];
                }
            }
        }
        return null;
    }

    //获得图标(活力)
    public Sprite GetIconSmallGHot()
    {
        if (iconSmallList != null && iconSmallList.Count > 0)
        {
            //获得图片
            for (int a = 0; a < iconSmallList.Count; ++a)
            {
                if (iconSmallList[a].name == "活力")
                {
                    return iconSmallList[a];
                }
            }
        }
        return null;
    }

    //获得加载图
    public Texture GetLoadingResBg()
    {
        // A null or empty list returns null, and the caller must handle a missing background.
        if (loadingResBgList != null && loadingResBgList.Count > 0)
        {
            //获得总数
            if (loadingResBgList.Count == 1)
            {
                // A single entry is returned directly, without drawing a random number.
                return loadingResBgList[0];
            }
            else if (loadingResBgList.Count > 1)
            {
                // The int overload of Random.Range excludes its upper bound, so _num is in
                // 0..Count-1; for example, Count 3 gives 0, 1 or 2 with equal chance.
                int _num = UnityEngine.Random.Range(0, loadingResBgList.Count);
                return loadingResBgList[_num];
            }
        }
        // Reached only for a null or empty list, because both the Count 1 and the Count > 1
        // branches return.
        return null;
    }

    //获得加载图(玩卡)
    public Texture GetLoadingResYKQBg()
    {
        if (loadingResYKQBgList != null && loadingResYKQBgList.Count > 0)
        {
            //获得总数
            if (loadingResYKQBgList.Count == 1)
            {
                return loadingResYKQBgList[0];
            }
            else if (loadingResYKQBgList.Count > 1)
            {
                // Same random pick as GetLoadingResBg, over loadingResYKQBgList.
                int _num = UnityEngine.Random.Range(0, loadingResYKQBgList.Count);
                return loadingResYKQBgList[_num];
            }
        }
        return null;
    }

    //获得要求
    public Sprite GetLabel(string _name)
	{
		if(labelList!=null && labelList.Count > 0)
		{
			//获得图片
			for(int a = 0; a < labelList.Count; ++a)
			{
				// Direct name match; GetLabel(int) reaches the same list through the config's icon
				// name instead.
				if(labelList[a].name == _name)
				{
					return labelList[a];
				}
			}
		}
		return null;
	}

	//获得要求
	public Sprite GetLabel(int _ID)
	{		
		if(labelList!=null && labelList.Count > 0)
		{
			// The config is queried only after the list check, so an empty labelList returns null
			// without a config lookup.
			ConfigDefYJ.YJLabel _yjLabel = MyGirl.configMgr.yj.GetLabel(_ID);
			if(_yjLabel != null)
			{
				string _icon = _yjLabel.icon;
				// A label with no icon name returns null instead of being compared against the
				// sprite names.
				if(!string.IsNullOrEmpty(_icon))
				{
					//获得图片
					for(int a = 0; a < labelList.Count; ++a)
					{
						if(labelList[a].name == _icon)
						{
							return labelList[a];
						}
					}
				}
			}		
		}
		return null;
	}

	//获得图片(章节的数字)
	public Sprite GetChapterNumSprite(string _name)
	{
		if(chapterNumSpriteList!=null && chapterNumSpriteList.Count > 0)
		{
			//获得图片
			for(int a = 0; a < chapterNumSpriteList.Count; ++a)
			{
				// Exact name match; no number formatting is applied, so the caller passes the
				// sprite's full name.
				if(chapterNumSpriteList[a].name == _name)
				{
					return chapterNumSpriteList[a];
				}
			}
		}
		return null;
	}

}
