/*
 * Defines the request and reply messages exchanged with the game server, one class per message.
 * Request classes implement IWriteMessage: write() appends their public fields to an InStream in a
 * fixed order, and getProtocol() gives the message id as a ProtocolClient.ModuleEnum member cast
 * to short. Reply classes implement IReadMessage and fill every field in their constructor by
 * reading an OutStream in the same fixed order, so field order is the wire layout. Lists are a
 * short count followed by that many elements, and optional nested objects are an sbyte flag where
 * 1 means the object's fields follow. No state is shared between classes, and SESSION_HB both
 * reads and writes its single long.
 */
using SteamDWDLL;
namespace RenveVik
{
    /// <summary>
    /// 抽奖请求
    /// </summary>
    public class CS_RollLotteryCharacter : IWriteMessage
    {
        ///// <summary>
        ///// 次数
        ///// </summary>
        public int count;
        /// <summary>
        /// The whole request body is one int, the draw count, with nothing before or after it.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(count);
            ///// <summary>
            ///// 次数
            ///// </summary>
        }

        /// <summary>
        /// Each class here reports its own ModuleEnum member. A class copied from another keeps the
        /// source's id until this cast is changed.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_RollLotteryCharacter;
        }

    }
    
    /// <summary>
    /// 抽奖返回
    /// </summary>
    public class SC_RollLotteryCharacter : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 次数
        /// </summary>
        public int count;
        /// <summary>
        /// 物品列表
        /// </summary>
        public TalsaTo.RewardItem[] itemList;
        /// <summary>
        /// Fields are read in the order result, count, item list. The stream is consumed strictly
        /// in sequence, so moving any read shifts every value after it.
        /// </summary>
        public SC_RollLotteryCharacter(OutStream buffer)
        {
            /// <summary>
            /// 结果返回
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 次数
            /// </summary>
            count = buffer.ReadInt();
            /// <summary>
            /// 物品列表
            /// </summary>
            short itemListLen = buffer.ReadShort();
            // The array length is the short read just above. A count of 0 yields an empty array
            // rather than null. A negative count makes this allocation throw OverflowException
            // before any element is read.
            itemList = new TalsaTo.RewardItem[itemListLen];
            // The index is a short, matching the count's type. Each pass consumes five ints, so a
            // count of 2 reads ten ints after the count.
            for(short itemListIdx =0;itemListIdx<itemListLen;itemListIdx++)
            {
                // A new array holds only nulls, so each element is created here before its fields
                // are assigned.
                itemList[itemListIdx]=new TalsaTo.RewardItem();
                // One reward entry is five ints in the order itemid, itemcount, gold, breakid,
                // breakcount. These five lines define that layout.
                itemList[itemListIdx].itemid = buffer.ReadInt();
                itemList[itemListIdx].itemcount = buffer.ReadInt();
                itemList[itemListIdx].gold = buffer.ReadInt();
                itemList[itemListIdx].breakid = buffer.ReadInt();
                itemList[itemListIdx].breakcount = buffer.ReadInt();
            }
            /// <summary>
            /// 物品列表
            /// </summary>
        }
    }
    
    /// <summary>
    /// 装备抽奖请求
    /// </summary>
    public class CS_RollLotteryEquip : IWriteMessage
    {
        ///// <summary>
        ///// 次数
        ///// </summary>
        public int count;
        /// <summary>
        /// This body is identical to the character draw request, a single count int. The two
        /// requests differ only in the id returned below.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(count);
            ///// <summary>
            ///// 次数
            ///// </summary>
        }

        /// <summary>
        /// This must stay CS_RollLotteryEquip; it is the only thing separating this request from
        /// CS_RollLotteryCharacter.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_RollLotteryEquip;
        }

    }
    
    /// <summary>
    /// 装备抽奖返回
    /// </summary>
    public class SC_RollLotteryEquip : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 次数
        /// </summary>
        public int count;
        /// <summary>
        /// 物品列表
        /// </summary>
        public TalsaTo.RewardItem[] itemList;
        /// <summary>
        /// Reads the same layout as SC_RollLotteryCharacter: result, count, then a short-prefixed
        /// list of five-int reward entries. The two constructors are separate copies, so editing
        /// one leaves the other's layout unchanged.
        /// </summary>
        public SC_RollLotteryEquip(OutStream buffer)
        {
            /// <summary>
            /// 结果返回
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 次数
            /// </summary>
            count = buffer.ReadInt();
            /// <summary>
            /// 物品列表
            /// </summary>
            short itemListLen = buffer.ReadShort();
            // Sized from the short count. Zero gives an empty array, and a negative value throws
            // OverflowException here.
            itemList = new TalsaTo.RewardItem[itemListLen];
            // Each iteration reads exactly five ints. Three entries therefore consume fifteen ints
            // after the count.
            for(short itemListIdx =0;itemListIdx<itemListLen;itemListIdx++)
            {
                // The entry is constructed before its fields are set, because array slots start
                // out null.
                itemList[itemListIdx]=new TalsaTo.RewardItem();
                // The field order itemid, itemcount, gold, breakid, breakcount must match the
                // lottery character reply for the two to stay interchangeable.
                itemList[itemListIdx].itemid = buffer.ReadInt();
                itemList[itemListIdx].itemcount = buffer.ReadInt();
                itemList[itemListIdx].gold = buffer.ReadInt();
                itemList[itemListIdx].breakid = buffer.ReadInt();
                itemList[itemListIdx].breakcount = buffer.ReadInt();
            }
            /// <summary>
            /// 物品列表
            /// </summary>
        }
    }
    
    /// <summary>
    /// 玩家人物列表请求
    /// </summary>
    public class CS_PlayerCharacterList : IWriteMessage
    {
        /// <summary>
        /// This request carries no fields, so nothing is written and only its protocol id
        /// identifies it.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        /// <summary>
        /// With an empty body, this id is the only thing distinguishing this request from the other
        /// empty ones in this file.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerCharacterList;
        }

    }
    
    /// <summary>
    /// 玩家人物列表返回
    /// </summary>
    public class SC_PlayerCharacterList : IReadMessage
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        public int result;
        /// <summary>
        /// 玩家人物列表
        /// </summary>
        public TalsaTo.PlayerCharacterInfo[] characterInfolist;
        /// <summary>
        /// Reads a result int, then a short-prefixed list of character records. Each record holds
        /// four ints, two strings and three optional equipment blocks.
        /// </summary>
        public SC_PlayerCharacterList(OutStream buffer)
        {
            /// <summary>
            /// 返回结果
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 玩家人物列表
            /// </summary>
            short characterInfolistLen = buffer.ReadShort();
            // The record array is allocated from the short count. A zero count leaves an empty,
            // non-null array.
            characterInfolist = new TalsaTo.PlayerCharacterInfo[characterInfolistLen];
            // Every record is parsed in full before the next one starts. Variable-length parts
            // such as strings and optional slots therefore decide where the next record begins.
            for(short characterInfolistIdx =0;characterInfolistIdx<characterInfolistLen;characterInfolistIdx++)
            {
                // The record object is created first, so the nested equip fields below have a
                // parent to attach to.
                characterInfolist[characterInfolistIdx]=new TalsaTo.PlayerCharacterInfo();
                // persionid, exp, level and unlock come first, as four ints in this order, ahead
                // of the two strings.
                characterInfolist[characterInfolistIdx].persionid = buffer.ReadInt();
                characterInfolist[characterInfolistIdx].exp = buffer.ReadInt();
                characterInfolist[characterInfolistIdx].level = buffer.ReadInt();
                characterInfolist[characterInfolistIdx].unlock = buffer.ReadInt();
                // skin and then idle are read with ReadString. How a string's length is encoded is
                // left entirely to OutStream.
                characterInfolist[characterInfolistIdx].skin = buffer.ReadString();
                characterInfolist[characterInfolistIdx].idle = buffer.ReadString();
                // Presence flag for the first equipment slot. A value of 1 means three ints follow
                // (equipid, equiplevel, equipexp). Any other value reads nothing more for this
                // slot and leaves equip1 unset.
                sbyte characterInfolistIdxequip1Token = buffer.ReadSByte();
                // Only the exact value 1 counts as present. Zero, negative or other values all
                // mean absent.
                if(characterInfolistIdxequip1Token == 1)
                {
                    // The equipment object exists only when the flag was 1, so code reading equip1
                    // must allow for it being unset.
                    characterInfolist[characterInfolistIdx].equip1 = new TalsaTo.PlayerEquipInfo();
                    characterInfolist[characterInfolistIdx].equip1.equipid = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip1.equiplevel = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip1.equipexp = buffer.ReadInt();
                }
                // The second slot's flag is read whether or not the first slot was present, so
                // every record carries all three flags.
                sbyte characterInfolistIdxequip2Token = buffer.ReadSByte();
                // The same rule applies as for the first slot: only a flag of 1 pulls in the three
                // equipment ints.
                if(characterInfolistIdxequip2Token == 1)
                {
                    characterInfolist[characterInfolistIdx].equip2 = new TalsaTo.PlayerEquipInfo();
                    characterInfolist[characterInfolistIdx].equip2.equipid = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip2.equiplevel = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip2.equipexp = buffer.ReadInt();
                }
                // Third and last slot. For example, a record with only equip2 present reads flag
                // 0, then flag 1 with three ints, then flag 0.
                sbyte characterInfolistIdxequip3Token = buffer.ReadSByte();
                // After this block the record is complete, and the next loop pass starts at the
                // next record's persionid.
                if(characterInfolistIdxequip3Token == 1)
                {
                    characterInfolist[characterInfolistIdx].equip3 = new TalsaTo.PlayerEquipInfo();
                    characterInfolist[characterInfolistIdx].equip3.equipid = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip3.equiplevel = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip3.equipexp = buffer.ReadInt();
                }
            }
            /// <summary>
            /// 玩家人物列表
            /// </summary>
        }
    }
    
    /// <summary>
    /// 玩家新增人物
    /// </summary>
    public class SC_PlayerCharacterAdd : IReadMessage
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        public int result;
        /// <summary>
        /// 玩家人物列表
        /// </summary>
        public TalsaTo.PlayerCharacterInfo[] characterInfolist;
        /// <summary>
        /// The byte layout matches the character list reply field for field. Only the class, and so
        /// the message it is built for, differs.
        /// </summary>
        public SC_PlayerCharacterAdd(OutStream buffer)
        {
            /// <summary>
            /// 返回结果
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 玩家人物列表
            /// </summary>
            short characterInfolistLen = buffer.ReadShort();
            // Sized from the short count. A negative count throws OverflowException before any
            // record is read.
            characterInfolist = new TalsaTo.PlayerCharacterInfo[characterInfolistLen];
            // Records are parsed one after another with no separators, so a misread field in one
            // record corrupts every record after it.
            for(short characterInfolistIdx =0;characterInfolistIdx<characterInfolistLen;characterInfolistIdx++)
            {
                // A fresh record is created per slot before its fields are assigned.
                characterInfolist[characterInfolistIdx]=new TalsaTo.PlayerCharacterInfo();
                // Four ints in the order persionid, exp, level, unlock begin each record.
                characterInfolist[characterInfolistIdx].persionid = buffer.ReadInt();
                characterInfolist[characterInfolistIdx].exp = buffer.ReadInt();
                characterInfolist[characterInfolistIdx].level = buffer.ReadInt();
                characterInfolist[characterInfolistIdx].unlock = buffer.ReadInt();
                // The two strings, skin then idle, follow the four ints.
                characterInfolist[characterInfolistIdx].skin = buffer.ReadString();
                characterInfolist[characterInfolistIdx].idle = buffer.ReadString();
                // A first-slot flag of 1 means three equipment ints follow. Otherwise equip1 stays
                // unset and no further bytes belong to this slot.
                sbyte characterInfolistIdxequip1Token = buffer.ReadSByte();
                if(characterInfolistIdxequip1Token == 1)
                {
                    characterInfolist[characterInfolistIdx].equip1 = new TalsaTo.PlayerEquipInfo();
                    characterInfolist[characterInfolistIdx].equip1.equipid = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip1.equiplevel = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip1.equipexp = buffer.ReadInt();
                }
                // The second flag is always present in the stream, independent of the first slot's
                // flag.
                sbyte characterInfolistIdxequip2Token = buffer.ReadSByte();
                if(characterInfolistIdxequip2Token == 1)
                {
                    characterInfolist[characterInfolistIdx].equip2 = new TalsaTo.PlayerEquipInfo();
                    characterInfolist[characterInfolistIdx].equip2.equipid = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip2.equiplevel = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip2.equipexp = buffer.ReadInt();
                }
                // The third flag closes the record. With all three slots present, a record ends
                // with three flags each followed by three ints.
                sbyte characterInfolistIdxequip3Token = buffer.ReadSByte();
                if(characterInfolistIdxequip3Token == 1)
                {
                    characterInfolist[characterInfolistIdx].equip3 = new TalsaTo.PlayerEquipInfo();
                    characterInfolist[characterInfolistIdx].equip3.equipid = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip3.equiplevel = buffer.ReadInt();
                    characterInfolist[characterInfolistIdx].equip3.equipexp = buffer.ReadInt();
                }
            }
            /// <summary>
            /// 玩家人物列表
            /// </summary>
        }
    }
    
    /// <summary>
    /// 玩家人物升级请求
    /// </summary>
    public class CS_PlayerCharacterLevelUp : IWriteMessage
    {
        ///// <summary>
        ///// 人物ID
        ///// </summary>
        public int persionid;
        /// <summary>
        /// The body is one int, the persionid of the character to level up.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(persionid);
            ///// <summary>
            ///// 人物ID
            ///// </summary>
        }

        /// <summary>
        /// The id comes from the CS_PlayerCharacterLevelUp member of ProtocolClient.ModuleEnum.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerCharacterLevelUp;
        }

    }
    
    /// <summary>
    /// 玩家人物升级返回
    /// </summary>
    public class SC_PlayerCharacterLevelUp : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 人物ID
        /// </summary>
        public int persionid;
        /// <summary>
        /// 人物经验
        /// </summary>
        public int exp;
        /// <summary>
        /// 人物等级
        /// </summary>
        public int level;
        /// <summary>
        /// Four ints in the order result, persionid, exp, level. There are no lists or optional
        /// parts, so the body length is fixed.
        /// </summary>
        public SC_PlayerCharacterLevelUp(OutStream buffer)
        {
            /// <summary>
            /// 结果返回
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 人物ID
            /// </summary>
            persionid = buffer.ReadInt();
            /// <summary>
            /// 人物经验
            /// </summary>
            exp = buffer.ReadInt();
            /// <summary>
            /// 人物等级
            /// </summary>
            level = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 碎片合成
    /// </summary>
    public class CS_SynthesisItem : IWriteMessage
    {
        ///// <summary>
        ///// 碎片ID
        ///// </summary>
        public int itemId;
        /// <summary>
        /// The body is a single int, itemId.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(itemId);
            ///// <summary>
            ///// 碎片ID
            ///// </summary>
        }

        /// <summary>
        /// This reports the CS_SynthesisItem member as the message id.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_SynthesisItem;
        }

    }
    
    /// <summary>
    /// 碎片合成返回
    /// </summary>
    public class SC_SynthesisItem : IReadMessage
    {
        /// <summary>
        /// 返回0成功返回1参数错误2碎片不存在3碎片数量不足
        /// </summary>
        public sbyte result;
        /// <summary>
        /// 碎片ID
        /// </summary>
        public int itemId;
        /// <summary>
        /// The result code is read as one sbyte here, unlike every other reply with a result in
        /// this file, which use ReadInt. The itemId int follows it.
        /// </summary>
        public SC_SynthesisItem(OutStream buffer)
        {
            /// <summary>
            /// 返回0成功返回1参数错误2碎片不存在3碎片数量不足
            /// </summary>
            result = buffer.ReadSByte();
            /// <summary>
            /// 碎片ID
            /// </summary>
            itemId = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 人物经验道具
    /// </summary>
    public class CS_PlayerUseExpItem : IWriteMessage
    {
        ///// <summary>
        ///// 道具ID
        ///// </summary>
        public int itemid;
        ///// <summary>
        ///// 使用数量
        ///// </summary>
        public int itemcount;
        ///// <summary>
        ///// 人物ID
        ///// </summary>
        public int persionid;
        /// <summary>
        /// Three ints are written in the order itemid, itemcount, persionid, with no count prefix
        /// since all three are always sent.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(itemid);
            ///// <summary>
            ///// 道具ID
            ///// </summary>
            buffer.WriteInt(itemcount);
            ///// <summary>
            ///// 使用数量
            ///// </summary>
            buffer.WriteInt(persionid);
            ///// <summary>
            ///// 人物ID
            ///// </summary>
        }

        /// <summary>
        /// This gives the CS_PlayerUseExpItem member as the id.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerUseExpItem;
        }

    }
    
    /// <summary>
    /// 人物经验道具返回
    /// </summary>
    public class SC_PlayerUseExpItem : IReadMessage
    {
        ///// <summary>
        ///// 返回0成功返回1参数错误
        ///// </summary>
        public int result;
        /// <summary>
        /// 道具ID
        /// </summary>
        public int itemid;
        /// <summary>
        /// 使用数量
        /// </summary>
        public int itemcount;
        /// <summary>
        /// 人物ID
        /// </summary>
        public int persionid;
        /// <summary>
        /// Reads the result int, then itemid, itemcount and persionid in the same order the request
        /// wrote them.
        /// </summary>
        public SC_PlayerUseExpItem(OutStream buffer)
        {
            /// <summary>
            /// 返回0成功返回1参数错误
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 道具ID
            /// </summary>
            itemid = buffer.ReadInt();
            /// <summary>
            /// 使用数量
            /// </summary>
            itemcount = buffer.ReadInt();
            /// <summary>
            /// 人物ID
            /// </summary>
            persionid = buffer.ReadInt();
        }
    }
    /// <summary>
    /// 更换皮肤
    /// </summary>
    public class CS_PlayerChangeSkin : IWriteMessage
    {
        /// <summary>
        /// 人物ID
        /// </summary>
        public int persionid;
        /// <summary>
        /// 皮肤名
        /// </summary>
        public string skin;
        /// <summary>
        /// 待机名
        /// </summary>
        public string idle;
        /// <summary>
        /// persionid is written as an int, then skin and idle as strings in that order. How a null
        /// string is written is up to InStream.WriteString.
        /// </summary>
        public void write(InStream buffer)
        {
            /// <summary>
            /// 人物ID
            /// </summary>
            buffer.WriteInt(persionid);
            /// <summary>
            /// 皮肤名
            /// </summary>
            buffer.WriteString(skin);
            /// <summary>
            /// 待机名
            /// </summary>
            buffer.WriteString(idle);
        }

        /// <summary>
        /// This request is identified by the CS_PlayerChangeSkin enum member.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerChangeSkin;
        }

    }
    
    /// <summary>
    /// 更换皮肤返回
    /// </summary>
    public class SC_PlayerChangeSkin : IReadMessage
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        public int result;
        /// <summary>
        /// 人物ID
        /// </summary>
        public int persionid;
        /// <summary>
        /// 皮肤名
        /// </summary>
        public string skin;
        /// <summary>
        /// 待机名
        /// </summary>
        public string idle;
        /// <summary>
        /// Reads the result int, then the same persionid, skin and idle sequence the request
        /// writes.
        /// </summary>
        public SC_PlayerChangeSkin(OutStream buffer)
        {
            /// <summary>
            /// 返回结果
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 人物ID
            /// </summary>
            persionid = buffer.ReadInt();
            /// <summary>
            /// 皮肤名
            /// </summary>
            skin = buffer.ReadString();
            /// <summary>
            /// 待机名
            /// </summary>
            idle = buffer.ReadString();
        }
    }
    
    /// <summary>
    /// 历史关卡信息请求
    /// </summary>
    public class CS_PlayerInstanceList : IWriteMessage
    {
        /// <summary>
        /// This request has no body, so write() emits nothing.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        /// <summary>
        /// The id is CS_PlayerInstanceList.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerInstanceList;
        }

    }
    
    /// <summary>
    /// 历史关卡信息返回
    /// </summary>
    public class SC_PlayerInstanceList : IReadMessage
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        public int result;
        /// <summary>
        /// 总星数
        /// </summary>
        public int allstar;
        /// <summary>
        /// 历史关卡列表
        /// </summary>
        public TalsaTo.PlayerInstanceInfo[] instancelist;
        /// <summary>
        /// Reads result and allstar as ints, then a short-prefixed list where each entry is three
        /// ints.
        /// </summary>
        public SC_PlayerInstanceList(OutStream buffer)
        {
            /// <summary>
            /// 返回结果
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 总星数
            /// </summary>
            allstar = buffer.ReadInt();
            /// <summary>
            /// 历史关卡列表
            /// </summary>
            short instancelistLen = buffer.ReadShort();
            // The array is sized from the short count. An empty list arrives as a zero-length
            // array, not null.
            instancelist = new TalsaTo.PlayerInstanceInfo[instancelistLen];
            // Each pass consumes three ints. A count of 4 reads twelve ints after the count.
            for(short instancelistIdx =0;instancelistIdx<instancelistLen;instancelistIdx++)
            {
                // The entry is created before its fields are assigned.
                instancelist[instancelistIdx]=new TalsaTo.PlayerInstanceInfo();
                // Entry order is id, star, unlock, all ints.
                instancelist[instancelistIdx].id = buffer.ReadInt();
                instancelist[instancelistIdx].star = buffer.ReadInt();
                instancelist[instancelistIdx].unlock = buffer.ReadInt();
            }
            /// <summary>
            /// 历史关卡列表
            /// </summary>
        }
    }
    
    /// <summary>
    /// 玩家关卡信息新增
    /// </summary>
    public class SC_PlayerInstanceAdd : IReadMessage
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        public int result;
        /// <summary>
        /// 总星数
        /// </summary>
        public int allstar;
        /// <summary>
        /// 新增关卡列表
        /// </summary>
        public TalsaTo.PlayerInstanceInfo[] instancelist;
        /// <summary>
        /// Same layout as the instance list reply: result, allstar, then a short-prefixed list of
        /// three-int entries.
        /// </summary>
        public SC_PlayerInstanceAdd(OutStream buffer)
        {
            /// <summary>
            /// 返回结果
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 总星数
            /// </summary>
            allstar = buffer.ReadInt();
            /// <summary>
            /// 新增关卡列表
            /// </summary>
            short instancelistLen = buffer.ReadShort();
            // Sized from the short count just read. A negative count throws OverflowException.
            instancelist = new TalsaTo.PlayerInstanceInfo[instancelistLen];
            // Three ints are read per entry, in a fixed order and with no per-entry flag.
            for(short instancelistIdx =0;instancelistIdx<instancelistLen;instancelistIdx++)
            {
                // Each slot gets its own new object before id, star and unlock are read into it.
                instancelist[instancelistIdx]=new TalsaTo.PlayerInstanceInfo();
                instancelist[instancelistIdx].id = buffer.ReadInt();
                instancelist[instancelistIdx].star = buffer.ReadInt();
                instancelist[instancelistIdx].unlock = buffer.ReadInt();
            }
            /// <summary>
            /// 新增关卡列表
            /// </summary>
        }
    }
    
    /// <summary>
    /// 通关请求
    /// </summary>
    public class CS_PlayerFinishInstance : IWriteMessage
    {
        ///// <summary>
        ///// 人物列表
        ///// </summary>
        public int[] characterids;
        ///// <summary>
        ///// 关卡ID
        ///// </summary>
        public int instanceid;
        /// <summary>
        /// Writes the character id list as a short count plus ints, then instanceid. For example,
        /// characterids {3, 5} with instanceid 7 writes short 2, int 3, int 5, int 7.
        /// </summary>
        public void write(InStream buffer)
        {
            // A null array is treated as length 0, so null and empty arrays produce identical
            // bytes and the loop below does not run.
            int characteridsLen = (characterids != null) ? characterids.Length : 0;
            // The count travels as a short, the same width the reply classes read for their
            // counts. The written value equals the real length only while it stays within short
            // range, up to 32767.
            buffer.WriteShort((short)characteridsLen);
            // Ids are written in array order, one int each, directly after the count.
            for(short characteridsIdx =0;characteridsIdx<characteridsLen;characteridsIdx++)
            {
                buffer.WriteInt(characterids[characteridsIdx]);
            }
            ///// <summary>
            ///// 人物列表
            ///// </summary>
            buffer.WriteInt(instanceid);
            ///// <summary>
            ///// 关卡ID
            ///// </summary>
        }

        /// <summary>
        /// The id is CS_PlayerFinishInstance.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerFinishInstance;
        }

    }
    
    /// <summary>
    /// 通关返回
    /// </summary>
    public class SC_PlayerFinishInstance : IReadMessage
    {
        /// <summary>
        /// 请求应答
        /// </summary>
        public int result;
        /// <summary>
        /// 通关结果
        /// </summary>
        public TalsaTo.PlayerInstanceResult playerInstanceResult;
        /// <summary>
        /// 奖励列表
        /// </summary>
        public TalsaTo.ItemInfo[] rewardlist;
        /// <summary>
        /// Reads the result int, an optional instance result block, then a reward list. The reward
        /// count is read whether or not the block was present.
        /// </summary>
        public SC_PlayerFinishInstance(OutStream buffer)
        {
            /// <summary>
            /// 请求应答
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 通关结果
            /// </summary>
            sbyte playerInstanceResultToken = buffer.ReadSByte();
            // The block is parsed only when the flag is exactly 1. Otherwise playerInstanceResult
            // stays unset and reading continues at the reward list.
            if(playerInstanceResultToken == 1)
            {
                // The result object is created only inside the flagged branch.
                playerInstanceResult = new TalsaTo.PlayerInstanceResult();
                // Five ints in the order id, star, resulttype, mainvalue, finishvalue open the
                // block.
                playerInstanceResult.id = buffer.ReadInt();
                playerInstanceResult.star = buffer.ReadInt();
                playerInstanceResult.resulttype = buffer.ReadInt();
                playerInstanceResult.mainvalue = buffer.ReadInt();
                playerInstanceResult.finishvalue = buffer.ReadInt();
                // This nested list's count sits inside the flagged block, so it exists in the
                // stream only when the flag was 1.
                short playerInstanceResultplayerCharacterResultLen = buffer.ReadShort();
                // The nested array is sized from that short count. Zero gives an empty array on
                // the result object.
                playerInstanceResult.playerCharacterResult = new TalsaTo.PlayerCharacterResult[playerInstanceResultplayerCharacterResultLen];
                // Each nested entry is three ints. A count of 2 reads six ints here before the
                // block ends.
                for(short playerInstanceResultplayerCharacterResultIdx =0;playerInstanceResultplayerCharacterResultIdx<playerInstanceResultplayerCharacterResultLen;playerInstanceResultplayerCharacterResultIdx++)
                {
                    // Each nested entry is constructed before its fields are set.
                    playerInstanceResult.playerCharacterResult[playerInstanceResultplayerCharacterResultIdx]=new TalsaTo.PlayerCharacterResult();
                    // Nested entry order is persionid, value, strike.
                    playerInstanceResult.playerCharacterResult[playerInstanceResultplayerCharacterResultIdx].persionid = buffer.ReadInt();
                    playerInstanceResult.playerCharacterResult[playerInstanceResultplayerCharacterResultIdx].value = buffer.ReadInt();
                    playerInstanceResult.playerCharacterResult[playerInstanceResultplayerCharacterResultIdx].strike = buffer.ReadInt();
                }
            }
            /// <summary>
            /// 通关结果
            /// </summary>
            /// <summary>
            /// 奖励列表
            /// </summary>
            short rewardlistLen = buffer.ReadShort();
            // The reward list follows the optional block in both cases. With flag 0 and one
            // reward, the reads are sbyte 0, short 1, then two ints.
            rewardlist = new TalsaTo.ItemInfo[rewardlistLen];
            // Each reward is two ints, so the loop reads twice the count in ints.
            for(short rewardlistIdx =0;rewardlistIdx<rewardlistLen;rewardlistIdx++)
            {
                // A fresh entry is created for every slot.
                rewardlist[rewardlistIdx]=new TalsaTo.ItemInfo();
                // Reward entries are itemid then itemcount.
                rewardlist[rewardlistIdx].itemid = buffer.ReadInt();
                rewardlist[rewardlistIdx].itemcount = buffer.ReadInt();
            }
            /// <summary>
            /// 奖励列表
            /// </summary>
        }
    }
    
    /// <summary>
    /// 角色好感度请求
    /// </summary>
    public class CS_CharacterFavorRankList : IWriteMessage
    {
        /// <summary>
        /// No fields are written for this request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        /// <summary>
        /// This gives the CS_CharacterFavorRankList member as the id.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_CharacterFavorRankList;
        }

    }
    
    /// <summary>
    /// 角色好感度返回
    /// </summary>
    public class SC_CharacterFavorRankList : IReadMessage
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        public int result;
        /// <summary>
        /// 角色列表
        /// </summary>
        public TalsaTo.CharacterFavorInfo[] characterFavorList;
        /// <summary>
        /// Reads result, then a short-prefixed list of favor records. Each record is seven ints,
        /// one string and one long, in a mixed order.
        /// </summary>
        public SC_CharacterFavorRankList(OutStream buffer)
        {
            /// <summary>
            /// 返回结果
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 角色列表
            /// </summary>
            short characterFavorListLen = buffer.ReadShort();
            // Sized from the short count. Zero gives an empty array.
            characterFavorList = new TalsaTo.CharacterFavorInfo[characterFavorListLen];
            // Records are read back to back, and the string in each makes a record's size depend
            // on its content.
            for(short characterFavorListIdx =0;characterFavorListIdx<characterFavorListLen;characterFavorListIdx++)
            {
                // The record is created before assignment.
                characterFavorList[characterFavorListIdx]=new TalsaTo.CharacterFavorInfo();
                characterFavorList[characterFavorListIdx].idx = buffer.ReadInt();
                characterFavorList[characterFavorListIdx].characterid = buffer.ReadInt();
                characterFavorList[characterFavorListIdx].totalfaovrpoint = buffer.ReadInt();
                // topname is the only string in the record, read fourth, between totalfaovrpoint
                // and topplayerid.
                characterFavorList[characterFavorListIdx].topname = buffer.ReadString();
                characterFavorList[characterFavorListIdx].topplayerid = buffer.ReadInt();
                characterFavorList[characterFavorListIdx].topfaovrpoint = buffer.ReadInt();
                characterFavorList[characterFavorListIdx].myfaovrpoint = buffer.ReadInt();
                characterFavorList[characterFavorListIdx].addpoint = buffer.ReadInt();
                // favortime closes the record and is the only field read with ReadLong.
                characterFavorList[characterFavorListIdx].favortime = buffer.ReadLong();
            }
            /// <summary>
            /// 角色列表
            /// </summary>
        }
    }
    
    /// <summary>
    /// 角色上期好感度请求
    /// </summary>
    public class CS_LastCharacterFavorRankList : IWriteMessage
    {
        /// <summary>
        /// This request has an empty body.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        /// <summary>
        /// The id is CS_LastCharacterFavorRankList.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_LastCharacterFavorRankList;
        }

    }
    
    /// <summary>
    /// 角色上期好感度返回
    /// </summary>
    public class SC_LastCharacterFavorRankList : IReadMessage
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        public int result;
        ///// <summary>
        ///// 记录
        ///// </summary>
        public TalsaTo.CharacterFavorInfo[] lastcharacterFavorList;
        /// <summary>
        /// The record layout is the same as the current ranking reply: seven ints, topname as a
        /// string in fourth place, and favortime as a long last.
        /// </summary>
        public SC_LastCharacterFavorRankList(OutStream buffer)
        {
            /// <summary>
            /// 返回结果
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 记录
            /// </summary>
            short lastcharacterFavorListLen = buffer.ReadShort();
            // Sized from the short count just read.
            lastcharacterFavorList = new TalsaTo.CharacterFavorInfo[lastcharacterFavorListLen];
            // Each pass reads one full favor record before moving to the next.
            for(short lastcharacterFavorListIdx =0;lastcharacterFavorListIdx<lastcharacterFavorListLen;lastcharacterFavorListIdx++)
            {
                // A new record object fills each slot.
                lastcharacterFavorList[lastcharacterFavorListIdx]=new TalsaTo.CharacterFavorInfo();
                lastcharacterFavorList[lastcharacterFavorListIdx].idx = buffer.ReadInt();
                lastcharacterFavorList[lastcharacterFavorListIdx].characterid = buffer.ReadInt();
                lastcharacterFavorList[lastcharacterFavorListIdx].totalfaovrpoint = buffer.ReadInt();
                lastcharacterFavorList[lastcharacterFavorListIdx].topname = buffer.ReadString();
                lastcharacterFavorList[lastcharacterFavorListIdx].topplayerid = buffer.ReadInt();
                lastcharacterFavorList[lastcharacterFavorListIdx].topfaovrpoint = buffer.ReadInt();
                lastcharacterFavorList[lastcharacterFavorListIdx].myfaovrpoint = buffer.ReadInt();
                lastcharacterFavorList[lastcharacterFavorListIdx].addpoint = buffer.ReadInt();
                // The long favortime ends each record, and the next record starts with idx.
                lastcharacterFavorList[lastcharacterFavorListIdx].favortime = buffer.ReadLong();
            }
            /// <summary>
            /// 记录
            /// </summary>
        }
    }
    
    /// <summary>
    /// 送礼品
    /// </summary>
    public class CS_CharacterFavor : IWriteMessage
    {
        ///// <summary>
        ///// 角色ID
        ///// </summary>
        public int characterid;
        ///// <summary>
        ///// 次数
        ///// </summary>
        public int favornum;
        /// <summary>
        /// Two ints are written in the order characterid, favornum.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(characterid);
            ///// <summary>
            ///// 角色ID
            ///// </summary>
            buffer.WriteInt(favornum);
            ///// <summary>
            ///// 次数
            ///// </summary>
        }

        /// <summary>
        /// This gives the CS_CharacterFavor member as the id.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_CharacterFavor;
        }

    }
    
    /// <summary>
    /// 送礼物结果
    /// </summary>
    public class SC_CharacterFavor : IReadMessage
    {
        /// <summary>
        /// Result code, read as the first int of the reply.
        /// </summary>
        public int result;
        /// <summary>
        /// 结果
        /// </summary>
        public TalsaTo.CharacterFavorInfo characterFavorList;
        /// <summary>
        /// Rewards granted in this reply, read after the optional favor record.
        /// </summary>
        public TalsaTo.ItemInfo[] rewarditems;
        /// <summary>
        /// Reads the result, then one optional favor record behind an sbyte flag, then a
        /// short-prefixed reward list. Despite its name, characterFavorList holds a single record,
        /// not an array.
        /// </summary>
        public SC_CharacterFavor(OutStream buffer)
        {
            result = buffer.ReadInt();
            /// <summary>
            /// 结果
            /// </summary>
            sbyte characterFavorListToken = buffer.ReadSByte();
            // Only a flag of 1 pulls in the record. Any other value leaves characterFavorList
            // unset and moves straight to the reward count.
            if(characterFavorListToken == 1)
            {
                // The record uses the same field order as the ranking replies' entries.
                characterFavorList = new TalsaTo.CharacterFavorInfo();
                characterFavorList.idx = buffer.ReadInt();
                characterFavorList.characterid = buffer.ReadInt();
                characterFavorList.totalfaovrpoint = buffer.ReadInt();
                characterFavorList.topname = buffer.ReadString();
                characterFavorList.topplayerid = buffer.ReadInt();
                characterFavorList.topfaovrpoint = buffer.ReadInt();
                characterFavorList.myfaovrpoint = buffer.ReadInt();
                characterFavorList.addpoint = buffer.ReadInt();
                // favortime, a long, is the last field of the optional record.
                characterFavorList.favortime = buffer.ReadLong();
            }
            /// <summary>
            /// 结果
            /// </summary>
            short rewarditemsLen = buffer.ReadShort();
            // The reward count is read in both branches. With flag 0 and count 0, the reply is
            // just an int, an sbyte and a short.
            rewarditems = new TalsaTo.ItemInfo[rewarditemsLen];
            // Each reward consumes two ints.
            for(short rewarditemsIdx =0;rewarditemsIdx<rewarditemsLen;rewarditemsIdx++)
            {
                // A new entry is created for each reward slot.
                rewarditems[rewarditemsIdx]=new TalsaTo.ItemInfo();
                rewarditems[rewarditemsIdx].itemid = buffer.ReadInt();
                rewarditems[rewarditemsIdx].itemcount = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 修改昵称
    /// </summary>
    public class CS_ModifyName : IWriteMessage
    {
        ///// <summary>
        ///// 昵称
        ///// </summary>
        public string nickname;
        /// <summary>
        /// The body is the nickname string alone.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(nickname);
            ///// <summary>
            ///// 昵称
            ///// </summary>
        }

        /// <summary>
        /// The id is CS_ModifyName.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_ModifyName;
        }

    }
    
    /// <summary>
    /// 修改昵称结果
    /// </summary>
    public class SC_ModifyName : IReadMessage
    {
        /// <summary>
        /// 结果
        /// </summary>
        public int result;
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickname;
        /// <summary>
        /// Reads the result int, then the nickname string.
        /// </summary>
        public SC_ModifyName(OutStream buffer)
        {
            /// <summary>
            /// 结果
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 昵称
            /// </summary>
            nickname = buffer.ReadString();
        }
    }
    
    /// <summary>
    /// 我要约玩
    /// </summary>
    public class CS_Invitation : IWriteMessage
    {
        /// <summary>
        /// 角色ID
        /// </summary>
        public int character;
        /// <summary>
        /// 时长
        /// </summary>
        public int timecount;
        /// <summary>
        /// 衣服
        /// </summary>
        public int clothid;
        ///// <summary>
        ///// 留言
        ///// </summary>
        public string linename;
        /// <summary>
        /// Three ints are written in the order character, timecount, clothid, then the linename
        /// string last.
        /// </summary>
        public void write(InStream buffer)
        {
            /// <summary>
            /// 角色ID
            /// </summary>
            buffer.WriteInt(character);
            /// <summary>
            /// 时长
            /// </summary>
            buffer.WriteInt(timecount);
            /// <summary>
            /// 衣服
            /// </summary>
            buffer.WriteInt(clothid);
            ///// <summary>
            ///// 留言
            ///// </summary>
            buffer.WriteString(linename);
        }

        /// <summary>
        /// This request uses the CS_Invitation member as its id.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_Invitation;
        }

    }
    
    /// <summary>
    /// 我要约玩结果
    /// </summary>
    public class SC_Invitation : IReadMessage
    {
        /// <summary>
        /// 结果
        /// </summary>
        public int result;
        ///// <summary>
        ///// 留言
        ///// </summary>
        public string linename;
        /// <summary>
        /// Reads the result int, then linename as a string.
        /// </summary>
        public SC_Invitation(OutStream buffer)
        {
            /// <summary>
            /// 结果
            /// </summary>
            result = buffer.ReadInt();
            ///// <summary>
            ///// 留言
            ///// </summary>
            linename = buffer.ReadString();
        }
    }
    
    /// <summary>
    /// 约玩皮肤
    /// </summary>
    public class CS_InvitationClothUnlock : IWriteMessage
    {
        /// <summary>
        /// 角色ID
        /// </summary>
        public int character;
        /// <summary>
        /// 衣服ID
        /// </summary>
        public int clothid;
        /// <summary>
        /// Two ints are written in the order character, clothid.
        /// </summary>
        public void write(InStream buffer)
        {
            /// <summary>
            /// 角色ID
            /// </summary>
            buffer.WriteInt(character);
            /// <summary>
            /// 衣服ID
            /// </summary>
            buffer.WriteInt(clothid);
        }

        /// <summary>
        /// The id is CS_InvitationClothUnlock.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_InvitationClothUnlock;
        }

    }
    
    /// <summary>
    /// 约玩皮肤返回
    /// </summary>
    public class SC_InvitationClothUnlock : IReadMessage
    {
        /// <summary>
        /// 结果
        /// </summary>
        public int result;
        /// <summary>
        /// 角色ID
        /// </summary>
        public int character;
        /// <summary>
        /// 衣服ID
        /// </summary>
        public int clothid;
        /// <summary>
        /// Reads three ints in the order result, character, clothid.
        /// </summary>
        public SC_InvitationClothUnlock(OutStream buffer)
        {
            /// <summary>
            /// 结果
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 角色ID
            /// </summary>
            character = buffer.ReadInt();
            /// <summary>
            /// 衣服ID
            /// </summary>
            clothid = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 约玩标签点赞
    /// </summary>
    public class CS_InvitationLable : IWriteMessage
    {
        ///// <summary>
        ///// 角色ID
        ///// </summary>
        public int characterid;
        ///// <summary>
        ///// 标签id
        ///// </summary>
        public int lableid;
        /// <summary>
        /// Two ints are written in the order characterid, lableid.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(characterid);
            ///// <summary>
            ///// 角色ID
            ///// </summary>
            buffer.WriteInt(lableid);
            ///// <summary>
            ///// 标签id
            ///// </summary>
        }

        /// <summary>
        /// This gives the CS_InvitationLable member as the id.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_InvitationLable;
        }

    }
    
    /// <summary>
    /// 约玩标签点赞返回
    /// </summary>
    public class SC_InvitationLable : IReadMessage
    {
        /// <summary>
        /// 结果
        /// </summary>
        public int result;
        ///// <summary>
        ///// 标签id
        ///// </summary>
        public int lableid;
        /// <summary>
        /// Reads result, then lableid, both ints.
        /// </summary>
        public SC_InvitationLable(OutStream buffer)
        {
            /// <summary>
            /// 结果
            /// </summary>
            result = buffer.ReadInt();
            ///// <summary>
            ///// 标签id
            ///// </summary>
            lableid = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 邀约信息
    /// </summary>
    public class CS_PlayerInvitationInfo : IWriteMessage
    {
        /// <summary>
        /// No body is written for this request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        /// <summary>
        /// The id is CS_PlayerInvitationInfo.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerInvitationInfo;
        }

    }
    
    /// <summary>
    /// 邀约信息返回
    /// </summary>
    public class SC_PlayerInvitationInfo : IReadMessage
    {
        /// <summary>
        /// 结果
        /// </summary>
        public int result;
        /// <summary>
        /// 标签占用
        /// </summary>
        public int mylablenum;
        /// <summary>
        /// 次数收入
        /// </summary>
        public int mytimecount;
        /// <summary>
        /// 衣服解锁
        /// </summary>
        public int unlocked;
        /// <summary>
        /// 邀约排行
        /// </summary>
        public TalsaTo.InvitationRankInfo[] invitationranklist;
        /// <summary>
        /// 玩家衣服
        /// </summary>
        public int[] clothlist;
        /// <summary>
        /// 标签数量
        /// </summary>
        public TalsaTo.LabelInfo[] labellist;
        /// <summary>
        /// Reads four ints (result, mylablenum, mytimecount, unlocked), then three short-prefixed
        /// lists in this order: rank entries, cloth ids, label entries.
        /// </summary>
        public SC_PlayerInvitationInfo(OutStream buffer)
        {
            /// <summary>
            /// 结果
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 标签占用
            /// </summary>
            mylablenum = buffer.ReadInt();
            /// <summary>
            /// 次数收入
            /// </summary>
            mytimecount = buffer.ReadInt();
            /// <summary>
            /// 衣服解锁
            /// </summary>
            unlocked = buffer.ReadInt();
            /// <summary>
            /// 邀约排行
            /// </summary>
            short invitationranklistLen = buffer.ReadShort();
            // The rank list is sized from its own short count. Each list below has its own count.
            invitationranklist = new TalsaTo.InvitationRankInfo[invitationranklistLen];
            // Each rank entry is read as int, string, int, int, long.
            for(short invitationranklistIdx =0;invitationranklistIdx<invitationranklistLen;invitationranklistIdx++)
            {
                // The entry object is created before its fields are set.
                invitationranklist[invitationranklistIdx]=new TalsaTo.InvitationRankInfo();
                invitationranklist[invitationranklistIdx].idx = buffer.ReadInt();
                // name is the entry's only string, read second after idx.
                invitationranklist[invitationranklistIdx].name = buffer.ReadString();
                invitationranklist[invitationranklistIdx].timecount = buffer.ReadInt();
                invitationranklist[invitationranklistIdx].playerid = buffer.ReadInt();
                // time, read with ReadLong, ends each rank entry.
                invitationranklist[invitationranklistIdx].time = buffer.ReadLong();
            }
            /// <summary>
            /// 邀约排行
            /// </summary>
            /// <summary>
            /// 玩家衣服
            /// </summary>
            short clothlistLen = buffer.ReadShort();
            // clothlist is a plain int array, so each element is one int with no per-element
            // object.
            clothlist = new int[clothlistLen];
            // The loop reads one int per cloth id. A count of 3 reads three ints.
            for(short clothlistIdx =0;clothlistIdx<clothlistLen;clothlistIdx++)
            {
                // Values are stored directly into the array slots.
                clothlist[clothlistIdx] = buffer.ReadInt();
            }
            /// <summary>
            /// 玩家衣服
            /// </summary>
            /// <summary>
            /// 标签数量
            /// </summary>
            short labellistLen = buffer.ReadShort();
            // The label list is the last section of the reply, sized from its own short count.
            labellist = new TalsaTo.LabelInfo[labellistLen];
            // Each label entry is two ints.
            for(short labellistIdx =0;labellistIdx<labellistLen;labellistIdx++)
            {
                // A new entry is created per slot, then filled with id and count.
                labellist[labellistIdx]=new TalsaTo.LabelInfo();
                labellist[labellistIdx].id = buffer.ReadInt();
                labellist[labellistIdx].count = buffer.ReadInt();
            }
            /// <summary>
            /// 标签数量
            /// </summary>
        }
    }
    
    /// <summary>
    /// 会员信息请求
    /// </summary>
    public class CS_PlayerVipInfo : IWriteMessage
    {
        /// <summary>
        /// This request has an empty body.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        /// <summary>
        /// The id is CS_PlayerVipInfo.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerVipInfo;
        }

    }
    
    /// <summary>
    /// 会员信息返回
    /// </summary>
    public class SC_PlayerVipInfo : IReadMessage
    {
        ///// <summary>
        ///// 结果返回
        ///// </summary>
        public int result;
        ///// <summary>
        ///// 会员类型0无会员1月卡2季卡3年卡
        ///// </summary>
        public int type;
        /// <summary>
        /// 剩余天数
        /// </summary>
        public long remainday;
        /// <summary>
        /// Reads result and type as ints, then remainday as a long. The reply has a fixed length
        /// with no lists.
        /// </summary>
        public SC_PlayerVipInfo(OutStream buffer)
        {
            /// <summary>
            /// 结果返回
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 会员类型0无会员1月卡2季卡3年卡
            /// </summary>
            type = buffer.ReadInt();
            /// <summary>
            /// 剩余天数
            /// </summary>
            remainday = buffer.ReadLong();
        }
    }
    
    /// <summary>
    /// 会员奖励
    /// </summary>
    public class CS_PlayerVipReward : IWriteMessage
    {
        /// <summary>
        /// Nothing is written for this request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        /// <summary>
        /// This gives the CS_PlayerVipReward member as the id.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerVipReward;
        }

    }
    
    /// <summary>
    /// 会员奖励返回
    /// </summary>
    public class SC_PlayerVipReward : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 奖励列表
        /// </summary>
        public TalsaTo.ItemInfo[] rewardList;
        /// <summary>
        /// Reads the result int, then a short-prefixed list of two-int reward entries.
        /// </summary>
        public SC_PlayerVipReward(OutStream buffer)
        {
            /// <summary>
            /// 结果返回
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 奖励列表
            /// </summary>
            short rewardListLen = buffer.ReadShort();
            // Sized from the short count. An empty reward list gives a zero-length array.
            rewardList = new TalsaTo.ItemInfo[rewardListLen];
            // Each pass reads itemid then itemcount.
            for(short rewardListIdx =0;rewardListIdx<rewardListLen;rewardListIdx++)
            {
                // Each reward slot gets a new object.
                rewardList[rewardListIdx]=new TalsaTo.ItemInfo();
                rewardList[rewardListIdx].itemid = buffer.ReadInt();
                rewardList[rewardListIdx].itemcount = buffer.ReadInt();
            }
            /// <summary>
            /// 奖励列表
            /// </summary>
        }
    }
    /// <summary>
    /// 玩家进度请求
    /// </summary>
    public class CS_ProcessDaily : IWriteMessage
    {
        ///// <summary>
        ///// 类型0最高帧数1造成伤害2复苏次数
        ///// </summary>
        public int type;
        /// <summary>
        /// The body is a single type int.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(type);
            ///// <summary>
            ///// 类型0最高帧数1造成伤害2复苏次数
            ///// </summary>
        }

        /// <summary>
        /// The id is CS_ProcessDaily.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_ProcessDaily;
        }

    }
    
    /// <summary>
    /// 玩家进度返回
    /// </summary>
    public class SC_ProcessDaily : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 类型
        /// </summary>
        public int type;
        /// <summary>
        /// 最高帧数
        /// </summary>
        public int secend;
        /// <summary>
        /// 最快帧数
        /// </summary>
        public int fast;
        /// <summary>
        /// 当前帧数
        /// </summary>
        public int value;
        /// <summary>
        /// Five ints are read in the order result, type, secend, fast, value.
        /// </summary>
        public SC_ProcessDaily(OutStream buffer)
        {
            /// <summary>
            /// 结果返回
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 类型
            /// </summary>
            type = buffer.ReadInt();
            /// <summary>
            /// 最高帧数
            /// </summary>
            secend = buffer.ReadInt();
            /// <summary>
            /// 最快帧数
            /// </summary>
            fast = buffer.ReadInt();
            /// <summary>
            /// 当前帧数
            /// </summary>
            value = buffer.ReadInt();
        }
    }
    /// <summary>
    /// 完成请求
    /// </summary>
    public class CS_FinishDaily : IWriteMessage
    {
        ///// <summary>
        ///// 类型0最高帧数1造成伤害2复苏次数
        ///// </summary>
        public int type;
        /// <summary>
        /// The body is one type int, the same shape as the progress request.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(type);
            ///// <summary>
            ///// 类型0最高帧数1造成伤害2复苏次数
            ///// </summary>
        }

        /// <summary>
        /// This request differs from CS_ProcessDaily only by this id, CS_FinishDaily.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_FinishDaily;
        }

    }
    
    /// <summary>
    /// 完成返回
    /// </summary>
    public class SC_FinishDaily : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 类型
        /// </summary>
        public int type;
        /// <summary>
        /// 值
        /// </summary>
        public int value;
        /// <summary>
        /// Reads three ints in the order result, type, value.
        /// </summary>
        public SC_FinishDaily(OutStream buffer)
        {
            /// <summary>
            /// 结果返回
            /// </summary>
            result = buffer.ReadInt();
            /// <summary>
            /// 类型
            /// </summary>
            type = buffer.ReadInt();
            /// <summary>
            /// 值
            /// </summary>
            value = buffer.ReadInt();
        }
    }
    /// <summary>
    /// 会话心跳请求
    /// </summary>
    public class SESSION_HB : IWriteMessage, IReadMessage
    {
        /// <summary>
        /// 当前时间戳
        /// </summary>
        public long timestamp;
        /// <summary>
        /// Builds a heartbeat from the stream by reading a single long timestamp.
        /// </summary>
        public SESSION_HB(OutStream buffer)
        {
            /// <summary>
            /// 当前时间戳
            /// </summary>
            timestamp = buffer.ReadLong();
        }

        /// <summary>
        /// Mirrors the constructor by writing the one long. An instance read from a stream writes
        /// the same timestamp back unless the field is changed in between.
        /// </summary>
        public void write(InStream buffer)
        {
            /// <summary>
            /// 当前时间戳
            /// </summary>
            buffer.WriteLong(timestamp);
        }

        /// <summary>
        /// The same SESSION_HB id covers both directions, since one class serves as both request
        /// and reply.
        /// </summary>
        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.SESSION_HB;
        }

    }
}
