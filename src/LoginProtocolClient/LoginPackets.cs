using SteamDWDLL;
namespace LoginProtocolClient
{
    /// <summary>
    /// 开启session请求
    /// </summary>
    public class CS_SESSION_OPEN : IWriteMessage
    {
        /// <summary>
        /// 包名
        /// </summary>
        public string packagename;
        public void write(InStream buffer)
        {
            buffer.WriteString(packagename);
        }

        public short getProtocol()
        {
            return (short)ModuleEnum.CS_SESSION_OPEN;
        }

    }

    /// <summary>
    /// 开启session返回
    /// </summary>
    public class SC_SESSION_OPEN : IReadMessage
    {
        /// <summary>
        /// session id
        /// </summary>
        public string sessionId;
        /// <summary>
        /// 是否关闭加载条
        /// </summary>
        public int loadingclose;
        /// <summary>
        /// sessionId is read before loadingclose.
        /// </summary>
        public SC_SESSION_OPEN(OutStream buffer)
        {
            sessionId = buffer.ReadString();
            loadingclose = buffer.ReadInt();
        }
    }

    /// <summary>
    /// 关闭session返回
    /// </summary>
    public class SC_SESSION_CLOSE : IReadMessage
    {
        /// <summary>
        /// 类型
        /// </summary>
        public sbyte type;
        /// <summary>
        /// Same body as the game server's session close: one sbyte.
        /// </summary>
        public SC_SESSION_CLOSE(OutStream buffer)
        {
            type = buffer.ReadSByte();
        }
    }

    /// <summary>
    /// 协议检查返回
    /// </summary>
    public class SC_CheckProtocol : IReadMessage
    {
        /// <summary>
        /// No field is read: the opcode alone is the message.
        /// </summary>
        public SC_CheckProtocol(OutStream buffer)
        {
        }
    }

    /// <summary>
    /// 通知
    /// </summary>
    public class SC_NOTIFY : IReadMessage
    {
        /// <summary>
        /// No field is read: the opcode alone is the message.
        /// </summary>
        public SC_NOTIFY(OutStream buffer)
        {
        }
    }

    /// <summary>
    /// 账号登录请求
    /// </summary>
    public class CS_Login : IWriteMessage
    {
        /// <summary>
        /// 包名
        /// </summary>
        public string packagename;
        /// <summary>
        /// 密码
        /// </summary>
        public string password;
        /// <summary>
        /// 用户名
        /// </summary>
        public string username;
        /// <summary>
        /// 设备id
        /// </summary>
        public string useInfoId;
        /// <summary>
        /// 版本
        /// </summary>
        public long version;
        /// <summary>
        /// Fields go out in declaration order: packagename, password, username, useInfoId, version.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(packagename);
            buffer.WriteString(password);
            buffer.WriteString(username);
            buffer.WriteString(useInfoId);
            buffer.WriteLong(version);
        }

        public short getProtocol()
        {
            return (short)ModuleEnum.CS_Login;
        }

    }

    /// <summary>
    /// 账号登录返回
    /// </summary>
    public class SC_Login : IReadMessage
    {
        /// <summary>
        /// 结果 0:成功
        /// </summary>
        public int result;
        /// <summary>
        /// 游戏列表
        /// </summary>
        public LoginDWDLL.GameInfo[] gamelist;
        /// <summary>
        /// Reads result, then a short count, then for each game: gameid, type, content.
        /// </summary>
        public SC_Login(OutStream buffer)
        {
            result = buffer.ReadInt();
            short gamelistLen = buffer.ReadShort();
            gamelist = new LoginDWDLL.GameInfo[gamelistLen];
            for(short gamelistIdx =0;gamelistIdx<gamelistLen;gamelistIdx++)
            {
                gamelist[gamelistIdx]=new LoginDWDLL.GameInfo();
                gamelist[gamelistIdx].gameid = buffer.ReadInt();
                gamelist[gamelistIdx].type = buffer.ReadInt();
                gamelist[gamelistIdx].content = buffer.ReadString();
            }
        }
    }

    /// <summary>
    /// 快速登录请求
    /// </summary>
    public class CS_QuickLogin : IWriteMessage
    {
        /// <summary>
        /// 包名
        /// </summary>
        public string packagename;
        /// <summary>
        /// 快速登录账号
        /// </summary>
        public string useInfoId;
        /// <summary>
        /// 版本
        /// </summary>
        public long version;
        /// <summary>
        /// 设备id
        /// </summary>
        public string deviceId;
        /// <summary>
        /// 渠道
        /// </summary>
        public int role;
        /// <summary>
        /// Fields go out in declaration order: packagename, useInfoId, version, deviceId, role.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(packagename);
            buffer.WriteString(useInfoId);
            buffer.WriteLong(version);
            buffer.WriteString(deviceId);
            buffer.WriteInt(role);
        }

        public short getProtocol()
        {
            return (short)ModuleEnum.CS_QuickLogin;
        }

    }

    /// <summary>
    /// 快速登录返回
    /// </summary>
    public class SC_QuickLogin : IReadMessage
    {
        /// <summary>
        /// 结果 0:成功
        /// </summary>
        public int result;
        /// <summary>
        /// 游戏列表
        /// </summary>
        public LoginDWDLL.GameInfo[] gamelist;
        /// <summary>
        /// Same layout as SC_Login.
        /// </summary>
        public SC_QuickLogin(OutStream buffer)
        {
            result = buffer.ReadInt();
            short gamelistLen = buffer.ReadShort();
            gamelist = new LoginDWDLL.GameInfo[gamelistLen];
            for(short gamelistIdx =0;gamelistIdx<gamelistLen;gamelistIdx++)
            {
                gamelist[gamelistIdx]=new LoginDWDLL.GameInfo();
                gamelist[gamelistIdx].gameid = buffer.ReadInt();
                gamelist[gamelistIdx].type = buffer.ReadInt();
                gamelist[gamelistIdx].content = buffer.ReadString();
            }
        }
    }

    /// <summary>
    /// SDK登录请求
    /// </summary>
    public class CS_SDKLogin : IWriteMessage
    {
        /// <summary>
        /// 包名
        /// </summary>
        public string packagename;
        /// <summary>
        /// SDK账号
        /// </summary>
        public string useInfoId;
        /// <summary>
        /// 版本
        /// </summary>
        public long version;
        /// <summary>
        /// 设备id
        /// </summary>
        public string deviceId;
        /// <summary>
        /// 渠道
        /// </summary>
        public int role;
        /// <summary>
        /// SDK token
        /// </summary>
        public string token;
        /// <summary>
        /// The CS_QuickLogin fields, then token.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(packagename);
            buffer.WriteString(useInfoId);
            buffer.WriteLong(version);
            buffer.WriteString(deviceId);
            buffer.WriteInt(role);
            buffer.WriteString(token);
        }

        public short getProtocol()
        {
            return (short)ModuleEnum.CS_SDKLogin;
        }

    }

    /// <summary>
    /// SDK登录返回
    /// </summary>
    public class SC_SDKLogin : IReadMessage
    {
        /// <summary>
        /// 结果 0/1:成功
        /// </summary>
        public int result;
        /// <summary>
        /// 游戏列表
        /// </summary>
        public LoginDWDLL.GameInfo[] gamelist;
        /// <summary>
        /// Same layout as SC_Login.
        /// </summary>
        public SC_SDKLogin(OutStream buffer)
        {
            result = buffer.ReadInt();
            short gamelistLen = buffer.ReadShort();
            gamelist = new LoginDWDLL.GameInfo[gamelistLen];
            for(short gamelistIdx =0;gamelistIdx<gamelistLen;gamelistIdx++)
            {
                gamelist[gamelistIdx]=new LoginDWDLL.GameInfo();
                gamelist[gamelistIdx].gameid = buffer.ReadInt();
                gamelist[gamelistIdx].type = buffer.ReadInt();
                gamelist[gamelistIdx].content = buffer.ReadString();
            }
        }
    }

    /// <summary>
    /// 手机登录请求
    /// </summary>
    public class CS_MobilePhoneLogin : IWriteMessage
    {
        /// <summary>
        /// 设备id
        /// </summary>
        public string deviceId;
        /// <summary>
        /// 密码
        /// </summary>
        public string password;
        /// <summary>
        /// 验证码
        /// </summary>
        public string authcode;
        /// <summary>
        /// 包名
        /// </summary>
        public string packagename;
        /// <summary>
        /// 手机号
        /// </summary>
        public string useInfoId;
        /// <summary>
        /// 渠道
        /// </summary>
        public int role;
        /// <summary>
        /// 版本
        /// </summary>
        public long version;
        /// <summary>
        /// Fields go out in declaration order: deviceId, password, authcode, packagename,
        /// useInfoId, role, version.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(deviceId);
            buffer.WriteString(password);
            buffer.WriteString(authcode);
            buffer.WriteString(packagename);
            buffer.WriteString(useInfoId);
            buffer.WriteInt(role);
            buffer.WriteLong(version);
        }

        public short getProtocol()
        {
            return (short)ModuleEnum.CS_MobilePhoneLogin;
        }

    }

    /// <summary>
    /// 手机登录返回
    /// </summary>
    public class SC_MobilePhoneLogin : IReadMessage
    {
        /// <summary>
        /// 结果 0:成功
        /// </summary>
        public int result;
        /// <summary>
        /// 游戏列表
        /// </summary>
        public LoginDWDLL.GameInfo[] gamelist;
        /// <summary>
        /// Same layout as SC_Login.
        /// </summary>
        public SC_MobilePhoneLogin(OutStream buffer)
        {
            result = buffer.ReadInt();
            short gamelistLen = buffer.ReadShort();
            gamelist = new LoginDWDLL.GameInfo[gamelistLen];
            for(short gamelistIdx =0;gamelistIdx<gamelistLen;gamelistIdx++)
            {
                gamelist[gamelistIdx]=new LoginDWDLL.GameInfo();
                gamelist[gamelistIdx].gameid = buffer.ReadInt();
                gamelist[gamelistIdx].type = buffer.ReadInt();
                gamelist[gamelistIdx].content = buffer.ReadString();
            }
        }
    }

    /// <summary>
    /// 注册请求
    /// </summary>
    public class CS_Register : IWriteMessage
    {
        /// <summary>
        /// 渠道
        /// </summary>
        public int role;
        /// <summary>
        /// 密码
        /// </summary>
        public string password;
        /// <summary>
        /// 用户名
        /// </summary>
        public string username;
        /// <summary>
        /// 设备id
        /// </summary>
        public string useInfoId;
        /// <summary>
        /// Fields go out in declaration order: role, password, username, useInfoId.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(role);
            buffer.WriteString(password);
            buffer.WriteString(username);
            buffer.WriteString(useInfoId);
        }

        public short getProtocol()
        {
            return (short)ModuleEnum.CS_Register;
        }

    }

    /// <summary>
    /// 注册返回
    /// </summary>
    public class SC_Register : IReadMessage
    {
        /// <summary>
        /// 结果 0:成功
        /// </summary>
        public int result;
        public SC_Register(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }

    /// <summary>
    /// 选择游戏请求
    /// </summary>
    public class CS_SelectGame : IWriteMessage
    {
        /// <summary>
        /// 游戏id
        /// </summary>
        public int gameid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(gameid);
        }

        public short getProtocol()
        {
            return (short)ModuleEnum.CS_SelectGame;
        }

    }

    /// <summary>
    /// 选择游戏返回
    /// </summary>
    public class SC_SelectGame : IReadMessage
    {
        /// <summary>
        /// 结果 0:成功
        /// </summary>
        public int result;
        /// <summary>
        /// 游戏服地址
        /// </summary>
        public string host;
        /// <summary>
        /// 游戏服端口
        /// </summary>
        public int port;
        /// <summary>
        /// 登录游戏服的签名
        /// </summary>
        public string sign;
        /// <summary>
        /// 游戏id
        /// </summary>
        public int gameid;
        /// <summary>
        /// 资源地址
        /// </summary>
        public string resourcepath;
        /// <summary>
        /// 下载地址
        /// </summary>
        public string downloadpath;
        /// <summary>
        /// 支付地址
        /// </summary>
        public string paypath;
        /// <summary>
        /// 是否关闭加载条
        /// </summary>
        public int loadingclose;
        /// <summary>
        /// Fields are read in declaration order: result, host, port, sign, gameid, resourcepath,
        /// downloadpath, paypath, loadingclose.
        /// </summary>
        public SC_SelectGame(OutStream buffer)
        {
            result = buffer.ReadInt();
            host = buffer.ReadString();
            port = buffer.ReadInt();
            sign = buffer.ReadString();
            gameid = buffer.ReadInt();
            resourcepath = buffer.ReadString();
            downloadpath = buffer.ReadString();
            paypath = buffer.ReadString();
            loadingclose = buffer.ReadInt();
        }
    }

    /// <summary>
    /// 公告请求
    /// </summary>
    public class CS_BillBoard : IWriteMessage
    {
        /// <summary>
        /// Sends no payload; the protocol id alone identifies this request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ModuleEnum.CS_BillBoard;
        }

    }

    /// <summary>
    /// 公告返回
    /// </summary>
    public class SC_BillBoard : IReadMessage
    {
        /// <summary>
        /// 结果 0:成功
        /// </summary>
        public int result;
        /// <summary>
        /// 公告列表
        /// </summary>
        public TalsaTo.BillBoard[] BillBoardlist;
        /// <summary>
        /// Reads result, then a short count, then for each notice: id, type, desc, content, start,
        /// end.
        /// </summary>
        public SC_BillBoard(OutStream buffer)
        {
            result = buffer.ReadInt();
            short BillBoardlistLen = buffer.ReadShort();
            BillBoardlist = new TalsaTo.BillBoard[BillBoardlistLen];
            for(short BillBoardlistIdx =0;BillBoardlistIdx<BillBoardlistLen;BillBoardlistIdx++)
            {
                BillBoardlist[BillBoardlistIdx]=new TalsaTo.BillBoard();
                BillBoardlist[BillBoardlistIdx].id = buffer.ReadInt();
                BillBoardlist[BillBoardlistIdx].type = buffer.ReadInt();
                BillBoardlist[BillBoardlistIdx].desc = buffer.ReadString();
                BillBoardlist[BillBoardlistIdx].content = buffer.ReadString();
                BillBoardlist[BillBoardlistIdx].start = buffer.ReadLong();
                BillBoardlist[BillBoardlistIdx].end = buffer.ReadLong();
            }
        }
    }

    /// <summary>
    /// 会话心跳 (登录服), same shape as RenveVik.SESSION_HB
    /// </summary>
    public class SESSION_HB : IWriteMessage, IReadMessage
    {
        /// <summary>
        /// 当前时间戳
        /// </summary>
        public long timestamp;
        public SESSION_HB(OutStream buffer)
        {
            timestamp = buffer.ReadLong();
        }

        public void write(InStream buffer)
        {
            buffer.WriteLong(timestamp);
        }

        public short getProtocol()
        {
            return (short)ModuleEnum.SESSION_HB;
        }

    }
}
