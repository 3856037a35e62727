/*
 * Loads the game's configuration tables from JSON text and answers lookups on them for whichever
 * story is current. Analytical must run before any getter: it fetches each table by key from
 * MyGirl.resourcesMgr.load, deserializes it with JsonUtility, and unpacks packed string columns
 * into typed lists for some tables. It also reads story scripts out of the story AssetBundle and
 * registers local videos in PlayerPrefs. Rows for every story live together in one table, so
 * nearly every getter keeps only rows whose gid equals MyGirl.dataMgr.stroy.GetStroyID();
 * single-row getters return the first such match in list order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ConfigYJ
{
	/// <summary>
	/// Story scripts keyed by asset name, filled only by Analytical from storyResInfo rows of type
	/// 7. Unlike the tables below, these entries carry no story filter, and nothing in this class
	/// removes them.
	/// </summary>
	private Dictionary<string, ConfigDef.ConfigList<ConfigDefYJ.YJStory>> storyInfo = new Dictionary<string, ConfigDef.ConfigList<ConfigDefYJ.YJStory>>();
	/// <summary>
	/// Each table below starts as an empty list and is replaced by the deserialized object in
	/// Analytical. Rows for all stories share one list and are told apart by gid (storyID for this
	/// table).
	/// </summary>
	private ConfigDef.ConfigList<ConfigDefYJ.YJBase> basicInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJBase>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJTipInfo> tipInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJTipInfo>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJGift> gift = new ConfigDef.ConfigList<ConfigDefYJ.YJGift>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJEventInfo> eventInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJEventInfo>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJStroyLine> stroyLineInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJStroyLine>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJVideo> videoInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJVideo>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJStoryRes> storyResInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJStoryRes>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJEquip> equip = new ConfigDef.ConfigList<ConfigDefYJ.YJEquip>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJShop> shopInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJShop>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJSign> signInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJSign>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJCharacter> characterInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJCharacter>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJGirlEquip> girlEquip = new ConfigDef.ConfigList<ConfigDefYJ.YJGirlEquip>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJWardrobe> wardrobe = new ConfigDef.ConfigList<ConfigDefYJ.YJWardrobe>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJCharacterWardrobe> characterWardrobe = new ConfigDef.ConfigList<ConfigDefYJ.YJCharacterWardrobe>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJLabel> label = new ConfigDef.ConfigList<ConfigDefYJ.YJLabel>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJCompose> compose = new ConfigDef.ConfigList<ConfigDefYJ.YJCompose>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJLevel> level = new ConfigDef.ConfigList<ConfigDefYJ.YJLevel>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJMainLevel> mainLevel = new ConfigDef.ConfigList<ConfigDefYJ.YJMainLevel>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJEquipLevel> equipLevel = new ConfigDef.ConfigList<ConfigDefYJ.YJEquipLevel>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJChapter> chapter = new ConfigDef.ConfigList<ConfigDefYJ.YJChapter>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJChapterMain> chapterMain = new ConfigDef.ConfigList<ConfigDefYJ.YJChapterMain>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJGuide> guide = new ConfigDef.ConfigList<ConfigDefYJ.YJGuide>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJInvitation> invitation = new ConfigDef.ConfigList<ConfigDefYJ.YJInvitation>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJMoonCard> moonCard = new ConfigDef.ConfigList<ConfigDefYJ.YJMoonCard>();
	private ConfigDef.ConfigList<ConfigDefYJ.YJDaily> daily = new ConfigDef.ConfigList<ConfigDefYJ.YJDaily>();

	public void Init(){}
	public void Clear(){}
	/// <summary>
	/// Loads every table in a fixed order. Each Ani* call must come after its table's assignment,
	/// because it reads that field and writes derived lists into its rows. storyResInfo is assigned
	/// before the story-script loop, which depends on it. An int.Parse failure inside an Ani* step
	/// throws out of this method, so tables and steps after it stay unloaded.
	/// </summary>
	public void Analytical()
	{
		string json_Str = MyGirl.resourcesMgr.load.GetConfig("yj_basic");
		basicInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJBase>>(json_Str);

		string tipInfo_Str = MyGirl.resourcesMgr.load.GetConfig("yj_tip");
		tipInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJTipInfo>>(tipInfo_Str);

		string gift_Str = MyGirl.resourcesMgr.load.GetConfig("yj_gift");
		gift = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJGift>>(gift_Str);

		string eventInfo_Str = MyGirl.resourcesMgr.load.GetConfig("yj_affair");
		eventInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJEventInfo>>(eventInfo_Str);
		
		string stroyLineInfo_Str = MyGirl.resourcesMgr.load.GetConfig("yj_lianai");
		stroyLineInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJStroyLine>>(stroyLineInfo_Str);

		string videoInfo_Str = MyGirl.resourcesMgr.load.GetConfig("yj_video");
		videoInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJVideo>>(videoInfo_Str);

		string resInfo_Str = MyGirl.resourcesMgr.load.GetConfig("yj_storyres");
		storyResInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJStoryRes>>(resInfo_Str);

		string equip_Str = MyGirl.resourcesMgr.load.GetConfig("yj_item");
		equip = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJEquip>>(equip_Str);

		string shop_Str = MyGirl.resourcesMgr.load.GetConfig("yj_shangcheng");
		shopInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJShop>>(shop_Str);

		string sign_Str = MyGirl.resourcesMgr.load.GetConfig("yj_signin");
		signInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJSign>>(sign_Str);

		string characterInfo_Str = MyGirl.resourcesMgr.load.GetConfig("yj_character");
		characterInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJCharacter>>(characterInfo_Str);
		// Sorts characterInfo and fills each row's parsed label, equip, level-up and event lists.
		AniCharacter();

		string girlEquip_Str = MyGirl.resourcesMgr.load.GetConfig("yj_equipment");
		girlEquip = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJGirlEquip>>(girlEquip_Str);
		// Fills labelList and levelUpList on each equipment row. GetGirlEquipLabelList depends on
		// these lists.
		AniGirlEquip();

		string wardrobe_Str = MyGirl.resourcesMgr.load.GetConfig("yj_cloth");
		wardrobe = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJWardrobe>>(wardrobe_Str);

		string characterWardrobe_Str = MyGirl.resourcesMgr.load.GetConfig("yj_ccloth");
		characterWardrobe = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJCharacterWardrobe>>(characterWardrobe_Str);

		string label_Str = MyGirl.resourcesMgr.load.GetConfig("yj_label");
		label = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJLabel>>(label_Str);

		string compose_Str = MyGirl.resourcesMgr.load.GetConfig("yj_compose");
		compose = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJCompose>>(compose_Str);

		string level_Str = MyGirl.resourcesMgr.load.GetConfig("yj_level");
		level = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJLevel>>(level_Str);

		string mainLevel_Str = MyGirl.resourcesMgr.load.GetConfig("yj_mainlevel");
		mainLevel = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJMainLevel>>(mainLevel_Str);

		string equipLevel_Str = MyGirl.resourcesMgr.load.GetConfig("yj_equiplevel");
		equipLevel = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJEquipLevel>>(equipLevel_Str);

		string chapter_Str = MyGirl.resourcesMgr.load.GetConfig("yj_instance");
		chapter = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJChapter>>(chapter_Str);
		// Splits labeltype and star into int lists on each chapter row.
		AniChapter();

		string chapterMain_Str = MyGirl.resourcesMgr.load.GetConfig("yj_instanceall");
		chapterMain = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJChapterMain>>(chapterMain_Str);
		// Splits order into nodeList on each chapter-main row.
		AniChapterMain();

		string guide_Str = MyGirl.resourcesMgr.load.GetConfig("yj_guide");
		guide = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJGuide>>(guide_Str);

		string invitation_Str = MyGirl.resourcesMgr.load.GetConfig("yj_invitation");
		invitation = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJInvitation>>(invitation_Str);
		// Splits the label and clothe strings into typed lists on each invitation row.
		AniInvitation();

		string moonCard_Str = MyGirl.resourcesMgr.load.GetConfig("yj_vip");
		moonCard = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJMoonCard>>(moonCard_Str);
		// Splits items into itemList on each moon-card row.
		AniMoonCard();

		string daily_Str = MyGirl.resourcesMgr.load.GetConfig("yj_daily");
		daily = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJDaily>>(daily_Str);

		// Story scripts are text assets in a separate bundle, named by storyResInfo rows. Rows of
		// every story are read, not just the current one. If a name is missing from the bundle,
		// LoadAsset returns null and reading .text throws, so AniVideoLocal is not reached.
		AssetBundle assetBundle = MyGirl.resourcesMgr.load.GetStoryAssetBundle();
		foreach(ConfigDefYJ.YJStoryRes info in storyResInfo.Data)
		{
			if (info.type == 7)
			{
				string name = info.name;
				string story_Str = assetBundle.LoadAsset<TextAsset>(name).text;
				ConfigDef.ConfigList<ConfigDefYJ.YJStory> _info = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYJ.YJStory>>(story_Str);
				// The first script loaded under a name wins. A later row with the same name, or a
				// second Analytical call, leaves the existing entry in place.
				if (!storyInfo.ContainsKey(name))
					storyInfo.Add(name, _info);
			}
		}

		// Runs last, after videoInfo has been loaded.
		AniVideoLocal();
	}

	/// <summary>
	/// Handles every video row with local == 1, whatever its gid. It builds the path
	/// streamingAssets/Android/vd/&lt;name&gt;.mp4, hands that path to SaveVideo under the video's
	/// name, and records the row's version in PlayerPrefs with the video name as key.
	/// </summary>
	private void AniVideoLocal()
	{
		if(videoInfo == null || videoInfo.Data == null)return;
		foreach(ConfigDefYJ.YJVideo info in videoInfo.Data)
		{
			if (info.local == 1)
			{
				string path = Path.Combine(Application.streamingAssetsPath, "Android/vd/" + info.name + ".mp4");
				Debug.Log(info.name);
				Debug.Log(path);
				MyGirl.resourcesMgr.load.SaveVideo(info.name, path);
				PlayerPrefs.SetInt(info.name, info.version);
			}
		}
		// Writes the PlayerPrefs changes to disk once, after the loop, rather than after each
		// video.
		PlayerPrefs.Save();

	}

	/// <summary>
	/// Unlike the other getters, this one matches on the row's storyID field rather than gid. It
	/// returns the first row for the current story, or null if none matches or the table is missing
	/// or empty.
	/// </summary>
	public ConfigDefYJ.YJBase GetBase()
	{
		if(basicInfo != null && basicInfo.Data != null && basicInfo.Data.Count > 0)
		{
			for(int i=0;i<basicInfo.Data.Count;i++)
			{
				if(basicInfo.Data[i].storyID == MyGirl.dataMgr.stroy.GetStroyID())
				{
					return basicInfo.Data[i];
				}
			}
		}
		return null;
	}
	/// <summary>
	/// Returns a new list of every gift row for the current story, which may be empty. Returns null
	/// only when the gift table itself is missing.
	/// </summary>
	public List<ConfigDefYJ.YJGift> GetGiftList()
	{
		if (gift != null && gift.Data != null)
		{
			List<ConfigDefYJ.YJGift> giftList = new List<ConfigDefYJ.YJGift>();
			for (int i = 0; i < gift.Data.Count; i++)
			{
				if(gift.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID())
				{
					giftList.Add(gift.Data[i]);
				}
			}
			return giftList;
		}
		return null;
	}

	/// <summary>
	/// Needs all three to match: current story, gift type and shopid. The first such row in table
	/// order is returned.
	/// </summary>
	public ConfigDefYJ.YJGift GetGift(int _type, int _shopID)
	{
		if (gift != null && gift.Data != null)
		{
			for (int i = 0; i < gift.Data.Count; i++)
			{
				if(gift.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && gift.Data[i].type == _type && gift.Data[i].shopid == _shopID)
				{
					return gift.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first tip row whose gid is the current story, or null.
	/// </summary>
	public ConfigDefYJ.YJTipInfo GetTipInfo()
	{
		if(tipInfo != null && tipInfo.Data != null && tipInfo.Data.Count > 0)
		{
			for(int i=0;i<tipInfo.Data.Count;i++)
			{
				if(tipInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID())
				{
					return tipInfo.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Looks up an event by id within the current story. The same id under another gid is ignored.
	/// </summary>
	public ConfigDefYJ.YJEventInfo GetEvent(int _eventID)
	{
		if(eventInfo != null && eventInfo.Data != null)
		{
			for(int i=0;i<eventInfo.Data.Count;i++)
			{
				if(eventInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && eventInfo.Data[i].id == _eventID)
				{
					return eventInfo.Data[i];
				}
			}
		}
		return null;
	}
	/// <summary>
	/// Returns a new list, possibly empty, of the current story's story-line rows in table order.
	/// Returns null only when the table is missing.
	/// </summary>
	public List<ConfigDefYJ.YJStroyLine> GetStroyLineList()
	{
		if (stroyLineInfo != null && stroyLineInfo.Data != null)
		{
			List<ConfigDefYJ.YJStroyLine> stroyLineList = new List<ConfigDefYJ.YJStroyLine>();
			for(int i=0;i<stroyLineInfo.Data.Count;i++)
			{
				if(stroyLineInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID())
				{
					stroyLineList.Add(stroyLineInfo.Data[i]);
				}
			}
			return stroyLineList;
		}
		return null;
	}

	/// <summary>
	/// Matches the row field ID (upper case) against the argument, within the current story.
	/// </summary>
	public ConfigDefYJ.YJStroyLine GetStroyLine(int _eventID)
	{
		if (stroyLineInfo != null && stroyLineInfo.Data != null)
		{
			for(int i=0;i<stroyLineInfo.Data.Count;i++)
			{
				if(stroyLineInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && stroyLineInfo.Data[i].ID == _eventID)
				{
					return stroyLineInfo.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Looks up by script name only, with no story filter. It returns a new array holding the
	/// cached Data entries, so resizing or reassigning elements of the returned array leaves the
	/// cache untouched. Returns null when no script was loaded under that name.
	/// </summary>
	public ConfigDefYJ.YJStory[] GetStroyInfo(string _ID)
	{
		if(storyInfo.ContainsKey(_ID))
		{
			ConfigDefYJ.YJStory[] storyList = new ConfigDefYJ.YJStory[storyInfo[_ID].Data.Count];
			storyInfo[_ID].Data.CopyTo(storyList);
			return storyList;
		}
		return null;
	}

	/// <summary>
	/// Filters on both the current story and videotype. An unknown type gives an empty list, not
	/// null.
	/// </summary>
	public List<ConfigDefYJ.YJVideo> GetVideoList(int _type)
	{
		if(videoInfo != null && videoInfo.Data != null)
		{
			List<ConfigDefYJ.YJVideo> videoList = new List<ConfigDefYJ.YJVideo>();
			for(int i=0;i<videoInfo.Data.Count;i++)
			{
				if(videoInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID()&& videoInfo.Data[i].videotype == _type)
				{
					videoList.Add(videoInfo.Data[i]);
				}
			}
			return videoList;
		}
		return null;
	}

	/// <summary>
	/// Looks up a video by numeric id within the current story.
	/// </summary>
	public ConfigDefYJ.YJVideo GetVideo(int _ID)
	{
		if (videoInfo != null && videoInfo.Data != null)
		{
			for(int i=0;i<videoInfo.Data.Count;i++)
			{
				if(videoInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && videoInfo.Data[i].id == _ID)
				{
					return videoInfo.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Looks up a video by exact name within the current story. This is the same name AniVideoLocal
	/// uses as its PlayerPrefs key.
	/// </summary>
	public ConfigDefYJ.YJVideo GetVideo(string _name)
	{
		if (videoInfo != null && videoInfo.Data != null)
		{
			for(int i=0;i<videoInfo.Data.Count;i++)
			{
				if(videoInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && videoInfo.Data[i].name == _name)
				{
					return videoInfo.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Like GetVideoList, but returns every video type for the current story.
	/// </summary>
	public List<ConfigDefYJ.YJVideo> GetAllVideoList()
	{
		if (videoInfo != null && videoInfo.Data != null)
		{
			List<ConfigDefYJ.YJVideo> videoList = new List<ConfigDefYJ.YJVideo>();
			for (int i = 0; i < videoInfo.Data.Count; i++)
			{
				if (videoInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID())
				{
					videoList.Add(videoInfo.Data[i]);
				}
			}
			return videoList;
		}
		return null;
	}

	/// <summary>
	/// Looks up a resource row by name within the current story. Story scripts themselves come from
	/// storyInfo through GetStroyInfo.
	/// </summary>
	public ConfigDefYJ.YJStoryRes GetRes(string _name)
	{
		if (storyResInfo != null && storyResInfo.Data != null)
		{
			for(int i=0;i<storyResInfo.Data.Count;i++)
			{
				if(storyResInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && storyResInfo.Data[i].name == _name)
				{
					return storyResInfo.Data[i];
				}
			}
		}
		return null;
	}
	/// <summary>
	/// Returns every resource row for the current story as a new list, or null when the table is
	/// missing.
	/// </summary>
	public List<ConfigDefYJ.YJStoryRes> GetResAllList()
	{
		if (storyResInfo != null && storyResInfo.Data != null)
		{
			List<ConfigDefYJ.YJStoryRes> resAllList = new List<ConfigDefYJ.YJStoryRes>();
			for(int i=0;i<storyResInfo.Data.Count;i++)
			{
				if(storyResInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID())
				{
					resAllList.Add(storyResInfo.Data[i]);
				}
			}
			return resAllList;
		}
		return null;
	}



	/// <summary>
	/// Looks up an item row by id within the current story.
	/// </summary>
	public ConfigDefYJ.YJEquip GetEquip(int _ID)
	{
		if (equip != null && equip.Data != null)
		{
			for(int i=0;i<equip.Data.Count;i++)
			{
				if(equip.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && equip.Data[i].id == _ID)
				{
					return equip.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Only considers item rows whose type is 5 and whose typevalue equals the given character id.
	/// It returns the first such row for the current story.
	/// </summary>
	public ConfigDefYJ.YJEquip GetCharacterPieceEquip(int _characterID)
	{
		if (equip != null && equip.Data != null)
		{
			for(int i=0;i<equip.Data.Count;i++)
			{
				if(equip.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && equip.Data[i].type == 5 && equip.Data[i].typevalue == _characterID)
				{
					return equip.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Parses two packed columns. label is ';'-separated groups of ',' ints, where the first int is
	/// a level and the rest are label ids; "1,5,6;2,7" gives {level 1: [5,6]} and {level 2: [7]}.
	/// levelup groups are level,acting,talent,exert; "3,10,20,30" gives level 3 with acting 10,
	/// talent 20 and exert 30. Groups with too few ints are skipped, and ints beyond the fourth in
	/// a levelup group are ignored. Both lists are recreated for every row, so a row with empty
	/// columns ends up with empty lists, not null.
	/// </summary>
	private void AniGirlEquip()
	{
		if (girlEquip != null && girlEquip.Data != null)
		{
			for (int i = 0; i < girlEquip.Data.Count; i++)
			{
				girlEquip.Data[i].labelList = new List<ConfigDefYJ.YJGirlEquipLabel>();
				List<string> list = MyGirl.utilString.CutString(girlEquip.Data[i].label, ';');
				if (list != null)
				{
					for (int j = 0; j < list.Count; j++)
					{
						List<int> list2 = MyGirl.utilString.CutStringToInt(list[j], ',');
						if (list2 != null && list2.Count >= 2)
						{
							ConfigDefYJ.YJGirlEquipLabel yJGirlEquipLabel = new ConfigDefYJ.YJGirlEquipLabel();
							yJGirlEquipLabel.level = list2[0];
							yJGirlEquipLabel.labelIDList = new List<int>();
							// Starts at index 1 because index 0 is the level.
							for (int k = 1; k < list2.Count; k++)
							{
								yJGirlEquipLabel.labelIDList.Add(list2[k]);
							}
							girlEquip.Data[i].labelList.Add(yJGirlEquipLabel);
						}
					}
				}
				girlEquip.Data[i].levelUpList = new List<ConfigDefYJ.YJGirlEquipLevelUp>();
				list = MyGirl.utilString.CutString(girlEquip.Data[i].levelup, ';');
				if (list != null)
				{
					for (int l = 0; l < list.Count; l++)
					{
						List<int> list3 = MyGirl.utilString.CutStringToInt(list[l], ',');
						if (list3 != null && list3.Count >= 4)
						{
							ConfigDefYJ.YJGirlEquipLevelUp yJGirlEquipLevelUp = new ConfigDefYJ.YJGirlEquipLevelUp();
							yJGirlEquipLevelUp.level = list3[0];
							yJGirlEquipLevelUp.acting = list3[1];
							yJGirlEquipLevelUp.talent = list3[2];
							yJGirlEquipLevelUp.exert = list3[3];
							girlEquip.Data[i].levelUpList.Add(yJGirlEquipLevelUp);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Looks up an equipment row by ID within the current story. Its labelList and levelUpList are
	/// already filled by AniGirlEquip.
	/// </summary>
	public ConfigDefYJ.YJGirlEquip GetGirlEquip(int _ID)
	{
		if (girlEquip != null && girlEquip.Data != null)
		{
			for(int i=0;i<girlEquip.Data.Count;i++)
			{
				if(girlEquip.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && girlEquip.Data[i].ID == _ID)
				{
					return girlEquip.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Finds the first equipment row for the current story with this ID, then copies the label ids
	/// of the first labelList entry at the requested level. A level with no entry gives an empty
	/// list. Null means the table is missing or no row matched; rows with a null labelList are
	/// passed over.
	/// </summary>
	public List<int> GetGirlEquipLabelList(int _ID ,int _level)
	{
		if (girlEquip != null && girlEquip.Data != null)
		{
			List<int> labelList = new List<int>();
			for(int i=0;i<girlEquip.Data.Count;i++)
			{
				if(girlEquip.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && girlEquip.Data[i].ID == _ID && girlEquip.Data[i].labelList != null)
				{
					for(int j=0;j<girlEquip.Data[i].labelList.Count;j++)
					{
						if(girlEquip.Data[i].labelList[j].level == _level)
						{
							// AddRange copies the ids, so the caller can change the returned list
							// without touching the row's labelIDList.
							labelList.AddRange(girlEquip.Data[i].labelList[j].labelIDList);
							break;
						}
					}
					return labelList;
				}
			}
		}
		return null;
	}



	/// <summary>
	/// Returns a new list of the current story's shop rows of the given type, in table order.
	/// </summary>
	public List<ConfigDefYJ.YJShop> GetShopList(int _shopType)
	{
		if(shopInfo != null && shopInfo.Data != null)
		{
			List<ConfigDefYJ.YJShop> shopList = new List<ConfigDefYJ.YJShop>(); 
			for(int i=0;i<shopInfo.Data.Count;i++)
			{
				if(shopInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && shopInfo.Data[i].type == _shopType)
				{
					shopList.Add(shopInfo.Data[i]);
				}
			}
			return shopList;
		}
		return null;
	}

	/// <summary>
	/// Looks up a shop row by id within the current story.
	/// </summary>
	public ConfigDefYJ.YJShop GetShopItem(int _ID)
	{
		if (shopInfo != null && shopInfo.Data != null)
		{
			for(int i=0;i<shopInfo.Data.Count;i++)
			{
				if(shopInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && shopInfo.Data[i].id == _ID)
				{
					return shopInfo.Data[i];
				}
			}
		}
		return null;
	}
	/// <summary>
	/// Returns every sign-in row for the current story whose week matches, as a new list.
	/// </summary>
	public List<ConfigDefYJ.YJSign> GetSignList(int _week)
	{
		if (signInfo != null && signInfo.Data != null)
		{
			List<ConfigDefYJ.YJSign> signList = new List<ConfigDefYJ.YJSign>(); 
			for(int i=0;i<signInfo.Data.Count;i++)
			{
				if(signInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && signInfo.Data[i].week == _week)
				{
					signList.Add(signInfo.Data[i]);
				}
			}
			return signList;
		}
		return null;
	}

	/// <summary>
	/// Sorts all characters by quality in ascending order, so GetCharacterList and GetCharacter see
	/// that order. List.Sort is not stable, so rows with equal quality may change their relative
	/// order. It then parses label and equip as ';'-separated ints and unpacks the levelup, weixin
	/// and phone strings into typed lists.
	/// </summary>
	private void AniCharacter()
	{
		if(characterInfo != null && characterInfo.Data != null)
		{
			characterInfo.Data.Sort(delegate(ConfigDefYJ.YJCharacter _c1, ConfigDefYJ.YJCharacter _c2) 
				{
					return _c1.quality.CompareTo(_c2.quality);
				});
			for(int i=0;i<characterInfo.Data.Count;i++)
			{
				characterInfo.Data[i].labelList = new List<int>();
				characterInfo.Data[i].labelList = MyGirl.utilString.CutStringToInt(characterInfo.Data[i].label,';');
				characterInfo.Data[i].equipList = new List<int>();
				characterInfo.Data[i].equipList = MyGirl.utilString.CutStringToInt(characterInfo.Data[i].equip,';');
				characterInfo.Data[i].levelUplist = new List<ConfigDefYJ.YJCharacterLevelUp>();
				// maxlevel ends as the highest level among parsed level-up groups. It stays 0 when
				// none parse; levels "1;3;2" give 3.
				characterInfo.Data[i].maxlevel = 0;
				List<string> levelUpList = MyGirl.utilString.CutString(characterInfo.Data[i].levelup,';');
				if(levelUpList != null)
				{
					for(int j=0;j<levelUpList.Count;j++)
					{
						List<string> cList = MyGirl.utilString.CutString(levelUpList[j],',');
						// A level-up group needs at least 8 fields: level, icon, videoIcon,
						// acting, talent, exert, minTotal, maxTotal. Shorter groups are dropped. A
						// non-numeric value in an int field makes int.Parse throw FormatException.
						if(cList != null && cList.Count >= 8)
						{
							ConfigDefYJ.YJCharacterLevelUp levelUp = new ConfigDefYJ.YJCharacterLevelUp();
							levelUp.level = int.Parse(cList[0]);
							levelUp.icon = cList[1];
							levelUp.videoIcon = cList[2];
							levelUp.acting = int.Parse(cList[3]);
							levelUp.talent = int.Parse(cList[4]);
							levelUp.exert = int.Parse(cList[5]);
							levelUp.minTotal = int.Parse(cList[6]);
							levelUp.maxTotal = int.Parse(cList[7]);
							characterInfo.Data[i].levelUplist.Add(levelUp);
							if(levelUp.level > characterInfo.Data[i].maxlevel)
								characterInfo.Data[i].maxlevel = levelUp.level;
						}
					}
				}
				characterInfo.Data[i].weiXinEventList = new List<ConfigDefYJ.YJCharacterWeiXinPhoneEvent>();
				// The levelUpList variable is reused here for the weixin groups. Each group is
				// level,eventID; "2,105" gives level 2 with event 105.
				levelUpList = MyGirl.utilString.CutString(characterInfo.Data[i].weixin,';');
				if(levelUpList != null)
				{
					for(int j=0;j<levelUpList.Count;j++)
					{
						List<string> cList = MyGirl.utilString.CutString(levelUpList[j],',');
						if(cList != null && cList.Count >= 2)
						{
							ConfigDefYJ.YJCharacterWeiXinPhoneEvent _event = new ConfigDefYJ.YJCharacterWeiXinPhoneEvent();
							_event.level = int.Parse(cList[0]);
							_event.eventID = int.Parse(cList[1]);
							characterInfo.Data[i].weiXinEventList.Add(_event);
						}
					}
				}
				characterInfo.Data[i].phoneEventList = new List<ConfigDefYJ.YJCharacterWeiXinPhoneEvent>();
				// Same level,eventID format, read from the phone column into phoneEventList.
				levelUpList = MyGirl.utilString.CutString(characterInfo.Data[i].phone,';');
				if(levelUpList != null)
				{
					for(int j=0;j<levelUpList.Count;j++)
					{
						List<string> cList = MyGirl.utilString.CutString(levelUpList[j],',');
						if(cList != null && cList.Count >= 2)
						{
							ConfigDefYJ.YJCharacterWeiXinPhoneEvent _event = new ConfigDefYJ.YJCharacterWeiXinPhoneEvent();
							_event.level = int.Parse(cList[0]);
							_event.eventID = int.Parse(cList[1]);
							characterInfo.Data[i].phoneEventList.Add(_event);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Looks up a character by id within the current story. Because of the sort in AniCharacter,
	/// the first match is the lowest-quality row with that id.
	/// </summary>
	public ConfigDefYJ.YJCharacter GetCharacter(int _ID)
	{
		if (characterInfo != null && characterInfo.Data != null)
		{
			for (int i = 0; i < characterInfo.Data.Count; i++)
			{
				if (characterInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && characterInfo.Data[i].id == _ID)
				{
					return characterInfo.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the current story's characters as a new list, in the quality order set by
	/// AniCharacter.
	/// </summary>
	public List<ConfigDefYJ.YJCharacter> GetCharacterList()
	{
		if(characterInfo != null && characterInfo.Data != null)
		{
			List<ConfigDefYJ.YJCharacter> characterList = new List<ConfigDefYJ.YJCharacter>();
			for (int i = 0; i < characterInfo.Data.Count; i++)
			{
				if (characterInfo.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID())
				{
					characterList.Add(characterInfo.Data[i]);
				}
			}
			return characterList;
		}
		return null;
	}

	/// <summary>
	/// Returns every wardrobe row for the current story as a new list, or null when the table is
	/// missing.
	/// </summary>
	public List<ConfigDefYJ.YJWardrobe> GetWardrobeList()
	{
		if(wardrobe != null && wardrobe.Data != null)
		{
			List<ConfigDefYJ.YJWardrobe> wardrobeList = new List<ConfigDefYJ.YJWardrobe>();
			for (int i = 0; i < wardrobe.Data.Count; i++)
			{
				if (wardrobe.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID())
				{
					wardrobeList.Add(wardrobe.Data[i]);
				}
			}
			return wardrobeList;
		}
		return null;
	}

	/// <summary>
	/// Looks up a character wardrobe row by resname within the current story.
	/// </summary>
	public ConfigDefYJ.YJCharacterWardrobe GetCharacterWardrobe(string _resname)
	{
		if (characterWardrobe != null && characterWardrobe.Data != null)
		{
			for (int i = 0; i < characterWardrobe.Data.Count; i++)
			{
				if (characterWardrobe.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && characterWardrobe.Data[i].resname == _resname)
				{
					return characterWardrobe.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Looks up a character wardrobe row by numeric id within the current story.
	/// </summary>
	public ConfigDefYJ.YJCharacterWardrobe GetCharacterWardrobe(int _ID)
	{
		if (characterWardrobe != null && characterWardrobe.Data != null)
		{
			for (int i = 0; i < characterWardrobe.Data.Count; i++)
			{
				if (characterWardrobe.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && characterWardrobe.Data[i].id == _ID)
				{
					return characterWardrobe.Data[i];
				}
			}
		}
		return null;
	}



	/// <summary>
	/// Looks up a label row by id within the current story.
	/// </summary>
	public ConfigDefYJ.YJLabel GetLabel(int _ID)
	{
		if (label != null && label.Data != null)
		{
			for (int i = 0; i < label.Data.Count; i++)
			{
				if (label.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && label.Data[i].id == _ID)
				{
					return label.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first label row of the given type for the current story, even if several rows
	/// share that type.
	/// </summary>
	public ConfigDefYJ.YJLabel GetLabelByType(int _type)
	{
		if (label != null && label.Data != null)
		{
			for (int i = 0; i < label.Data.Count; i++)
			{
				if (label.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && label.Data[i].type == _type)
				{
					return label.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Matches the lv field; the same routine applies to the mainLevel and equipLevel tables below.
	/// </summary>
	public ConfigDefYJ.YJLevel GetLevel(int _level)
	{
		if (level != null && level.Data != null)
		{
			for (int i = 0; i < level.Data.Count; i++)
			{
				if (level.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && level.Data[i].lv == _level)
				{
					return level.Data[i];
				}
			}
		}
		return null;
	}

	public ConfigDefYJ.YJMainLevel GetMainLevel(int _level)
	{
		if (mainLevel != null && mainLevel.Data != null)
		{
			for (int i = 0; i < mainLevel.Data.Count; i++)
			{
				if (mainLevel.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && mainLevel.Data[i].lv == _level)
				{
					return mainLevel.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the highest lv among the current story's main-level rows. Rows lv 1, 5 and 3 give 5.
	/// The result starts at 0, so no rows, a missing table, or only non-positive levels all give 0.
	/// </summary>
	public int GetMainLevelMax()
	{
		int result = 0;
		if (mainLevel != null && mainLevel.Data != null)
		{
			for (int i = 0; i < mainLevel.Data.Count; i++)
			{
				if (mainLevel.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && mainLevel.Data[i].lv > result)
				{
					result = mainLevel.Data[i].lv;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Looks up an equipment-level row by lv within the current story.
	/// </summary>
	public ConfigDefYJ.YJEquipLevel GetEquipLevel(int _level)
	{
		if (equipLevel != null && equipLevel.Data != null)
		{
			for (int i = 0; i < equipLevel.Data.Count; i++)
			{
				if (equipLevel.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && equipLevel.Data[i].lv == _level)
				{
					return equipLevel.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// The argument is matched against the chapter row's id, which serves as a node id. Those ids
	/// are the values listed in a chapter-main row's nodeList.
	/// </summary>
	public ConfigDefYJ.YJChapter GetChapter(int _nodeID)
	{
		if (chapter != null && chapter.Data != null)
		{
			for (int i = 0; i < chapter.Data.Count; i++)
			{
				if (chapter.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && chapter.Data[i].id == _nodeID)
				{
					return chapter.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns every node of one chapter number for the current story, in table order.
	/// </summary>
	public List<ConfigDefYJ.YJChapter> GetChapterList(int _chapter)
	{
		if (chapter != null && chapter.Data != null)
		{
			List<ConfigDefYJ.YJChapter> chapterList = new List<ConfigDefYJ.YJChapter>();
			for (int i = 0; i < chapter.Data.Count; i++)
			{
				if (chapter.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && chapter.Data[i].chapter == _chapter)
				{
					chapterList.Add(chapter.Data[i]);
				}
			}
			return chapterList;
		}
		return null;
	}

	/// <summary>
	/// Returns every chapter-main row for the current story as a new list, or null when the table
	/// is missing.
	/// </summary>
	public List<ConfigDefYJ.YJChapterMain> GetChapterMainList()
	{
		if (chapterMain != null && chapterMain.Data != null)
		{
			List<ConfigDefYJ.YJChapterMain> chapterList = new List<ConfigDefYJ.YJChapterMain>();
			for (int i = 0; i < chapterMain.Data.Count; i++)
			{
				if (chapterMain.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID())
				{
					chapterList.Add(chapterMain.Data[i]);
				}
			}
			return chapterList;
		}
		return null;
	}

	/// <summary>
	/// Looks up the chapter-main row whose chapter number matches, within the current story.
	/// </summary>
	public ConfigDefYJ.YJChapterMain GetChapterMain(int _chapter)
	{
		if (chapterMain != null && chapterMain.Data != null)
		{
			for (int i = 0; i < chapterMain.Data.Count; i++)
			{
				if (chapterMain.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && chapterMain.Data[i].chapter == _chapter)
				{
					return chapterMain.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// labeltype and star are ','-separated ints. For example, star "10,20,30" gives scoreList
	/// [10,20,30]. Each list is whatever CutStringToInt returns for the column.
	/// </summary>
	private void AniChapter()
	{
		if (chapter != null && chapter.Data != null)
		{
			for (int i = 0; i < chapter.Data.Count; i++)
			{
				chapter.Data[i].labelTypeList = MyGirl.utilString.CutStringToInt(chapter.Data[i].labeltype, ',');
				chapter.Data[i].scoreList = MyGirl.utilString.CutStringToInt(chapter.Data[i].star, ',');
			}
		}
	}

	/// <summary>
	/// order is a ','-separated list of node ids, stored as nodeList. Those ids are looked up
	/// through GetChapter.
	/// </summary>
	private void AniChapterMain()
	{
		if (chapterMain != null && chapterMain.Data != null)
		{
			for (int i = 0; i < chapterMain.Data.Count; i++)
			{
				chapterMain.Data[i].nodeList = MyGirl.utilString.CutStringToInt(chapterMain.Data[i].order, ',');
			}
		}
	}

	/// <summary>
	/// Looks up a compose row by ID (upper case) within the current story.
	/// </summary>
	public ConfigDefYJ.YJCompose GetCompose(int _ID)
	{
		if (compose != null && compose.Data != null)
		{
			for (int i = 0; i < compose.Data.Count; i++)
			{
				if (compose.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && compose.Data[i].ID == _ID)
				{
					return compose.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns null whenever MyGirl.dataMgr.net.isapp is true, without looking at the table.
	/// Otherwise the row must match the current story, the id and the skip value.
	/// </summary>
	public ConfigDefYJ.YJGuide GetGuide(int _ID,int _skip)
	{
		if (MyGirl.dataMgr.net.isapp)
			return null;
		if(guide != null && guide.Data != null)
		{
			for(int i=0;i<guide.Data.Count;i++)
			{
				if(guide.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && guide.Data[i].id == _ID && guide.Data[i].skip == _skip)
				{
					return guide.Data [i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Parses label groups as id,text ("4,abc" gives id 4 and label "abc") and clothe groups as
	/// id,icon,price. Groups with too few fields are skipped. Inside this method, the locals named
	/// label shadow the label field, so they never touch the label table.
	/// </summary>
	private void AniInvitation()
	{
		if(invitation != null && invitation.Data != null)
		{
			for(int i=0;i<invitation.Data.Count;i++)
			{
				invitation.Data[i].labelList = new List<ConfigDefYJ.YJInvitationLabel>();
				List<string> labelList = MyGirl.utilString.CutString(invitation.Data[i].label,';');
				if(labelList != null && labelList.Count > 0)
				{
					for(int j=0;j<labelList.Count;j++)
					{
						List<string> cList = MyGirl.utilString.CutString(labelList[j],',');
						if(cList != null && cList.Count >= 2)
						{
							ConfigDefYJ.YJInvitationLabel label = new ConfigDefYJ.YJInvitationLabel();
							label.id = int.Parse(cList[0]);
							label.label = cList[1];
							invitation.Data[i].labelList.Add(label);
						}
					}
				}
				invitation.Data[i].clotheList = new List<ConfigDefYJ.YJInvitationClothe>();
				labelList = MyGirl.utilString.CutString(invitation.Data[i].clothe,';');
				if(labelList != null && labelList.Count > 0)
				{
					for(int j=0;j<labelList.Count;j++)
					{
						List<string> cList = MyGirl.utilString.CutString(labelList[j],',');
						if(cList != null && cList.Count >= 3)
						{
							ConfigDefYJ.YJInvitationClothe label = new ConfigDefYJ.YJInvitationClothe();
							label.id = int.Parse(cList[0]);
							label.icon = cList[1];
							label.price = int.Parse(cList[2]);
							invitation.Data[i].clotheList.Add(label);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the first invitation row for the current story whose current flag is 1, or null if
	/// none is flagged.
	/// </summary>
	public ConfigDefYJ.YJInvitation GetInvitationCurrent()
	{
		if(invitation != null && invitation.Data != null)
		{
			for(int i=0;i<invitation.Data.Count;i++)
			{
				if(MyGirl.dataMgr.stroy.GetStroyID() == invitation.Data[i].gid && invitation.Data[i].current == 1)
				{
					return invitation.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// items is ';'-separated equipID,count pairs. "101,2;102,5" gives two entries: equip 101 with
	/// count 2 and equip 102 with count 5.
	/// </summary>
	private void AniMoonCard()
	{
		if(moonCard != null && moonCard.Data != null)
		{
			for(int i=0;i<moonCard.Data.Count;i++)
			{
				moonCard.Data[i].itemList = new List<ConfigDefYJ.YJMoonCardItem>();
				List<string> itemList = MyGirl.utilString.CutString(moonCard.Data[i].items,';');
				if(itemList != null && itemList.Count > 0)
				{
					for(int j=0;j<itemList.Count;j++)
					{
						List<string> cList = MyGirl.utilString.CutString(itemList[j],',');
						if(cList != null && cList.Count >= 2)
						{
							ConfigDefYJ.YJMoonCardItem item = new ConfigDefYJ.YJMoonCardItem();
							item.equipID = int.Parse(cList[0]);
							item.count = int.Parse(cList[1]);
							moonCard.Data[i].itemList.Add(item);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the first moon-card row for the current story with current == 1, or null.
	/// </summary>
	public ConfigDefYJ.YJMoonCard GetMoonCardCurrent()
	{
		if(moonCard != null && moonCard.Data != null)
		{
			for(int i=0;i<moonCard.Data.Count;i++)
			{
				if(MyGirl.dataMgr.stroy.GetStroyID() == moonCard.Data[i].gid && moonCard.Data[i].current == 1)
				{
					return moonCard.Data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first daily row of the given type for the current story, or null.
	/// </summary>
	public ConfigDefYJ.YJDaily GetDaily(int _type)
	{
		if(daily != null && daily.Data != null)
		{
			for(int i=0;i<daily.Data.Count;i++)
			{
				if(daily.Data[i].gid == MyGirl.dataMgr.stroy.GetStroyID() && daily.Data[i].type == _type)
				{
					return daily.Data[i];
				}
			}
		}
		return null;
	}

}
