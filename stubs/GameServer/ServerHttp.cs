// Stand-in of the game's servers: the HTTP side on http://127.0.0.1:HttpPort/ --
//  * the server-check page (SceneLogin.CheckServerStates): any path ending in "check.php" or
//    "/check" answers the loginCheckStatsKey JSON (address/port of this login server, paths and
//    flags from Settings);
//  * the charge-order pages the SDK bridges call under paypath: ".../createorder.php" creates an
//    order in State.Orders and answers the order JSON the bridges parse; ".../callback.php" and
//    ".../iadclick.php" are recorded and never mark an order paid; ".../checkbind.php",
//    "checkhoneyp.php", "editbind.php" answer the XDNA bridge;
//  * the resource server: GET /<path>?ver=.. serves the StreamingAssets folder <path> as a zip of
//    its files (entries relative to the folder), a plain file as its bytes, 404 otherwise
//    (the loadingclose-2 folder "AndroidConfigGG2p52/..." is read from ConfigPath).
// Every hit is recorded in HttpHits.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    public partial class Server
    {
        HttpListener http;

        static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        void StartHttp(int port)
        {
            for (int attempt = 0; ; attempt++)
            {
                int p = port != 0 ? port : FreePort();
                HttpListener l = new HttpListener();
                l.Prefixes.Add("http://127.0.0.1:" + p + "/");
                try
                {
                    l.Start();
                }
                catch (HttpListenerException)
                {
                    l.Close();
                    if (port != 0 || attempt >= 5) throw;
                    continue;
                }
                http = l;
                HttpPort = p;
                break;
            }
            Thread t = new Thread(HttpLoop) { IsBackground = true, Name = "http-accept" };
            t.Start();
        }

        void StopHttp()
        {
            try { http.Stop(); } catch (Exception) { }
            try { http.Close(); } catch (Exception) { }
        }

        void HttpLoop()
        {
            while (running)
            {
                HttpListenerContext ctx;
                try { ctx = http.GetContext(); }
                catch (Exception)
                {
                    if (!running) break;
                    continue;
                }
                ThreadPool.QueueUserWorkItem(_ => HandleHttp(ctx));
            }
        }

        void HandleHttp(HttpListenerContext ctx)
        {
            HttpHit hit = new HttpHit();
            try
            {
                HttpListenerRequest rq = ctx.Request;
                hit.method = rq.HttpMethod;
                string rawUrl = rq.RawUrl ?? "/";
                int q = rawUrl.IndexOf('?');
                hit.path = Uri.UnescapeDataString(q >= 0 ? rawUrl.Substring(0, q) : rawUrl);
                hit.query = q >= 0 ? rawUrl.Substring(q + 1) : "";
                ParseFields(hit.query, hit.fields);
                if (rq.HasEntityBody)
                {
                    using (StreamReader r = new StreamReader(rq.InputStream, Encoding.UTF8))
                        hit.form = r.ReadToEnd();
                    ParseFields(hit.form, hit.fields);
                }
                lock (HttpHits) HttpHits.Add(hit);
                Log("http " + hit.method + " " + rawUrl);

                // "http://host/pay/" + "/payjq/createorder.php" and the like: fold "//".
                string path = hit.path.Replace('\\', '/');
                while (path.Contains("//")) path = path.Replace("//", "/");
                string file = path.Substring(path.LastIndexOf('/') + 1);
                string folder = path.Substring(0, path.LastIndexOf('/')).Trim('/');
                string channel = folder.Contains("/") ? folder.Substring(folder.LastIndexOf('/') + 1) : folder;

                int status;
                byte[] reply;
                string type = "application/json; charset=utf-8";
                if (file == "check.php" || path == "/check")
                {
                    if (Settings.CheckPageStatus != 0)
                    {
                        status = Settings.CheckPageStatus;
                        reply = Encoding.UTF8.GetBytes("check page status " + status);
                        type = "text/plain; charset=utf-8";
                    }
                    else
                    {
                        status = 200;
                        reply = Json(CheckPage());
                    }
                }
                else if (file.EndsWith(".php", StringComparison.Ordinal))
                {
                    object answer;
                    lock (State)
                    {
                        answer = OrderPage(file, channel, hit);
                    }
                    if (answer == null)
                    {
                        status = 404;
                        reply = Encoding.UTF8.GetBytes("no page " + path);
                        type = "text/plain; charset=utf-8";
                    }
                    else
                    {
                        status = 200;
                        reply = Json(answer);
                    }
                }
                else
                {
                    reply = Resource(path, out status);
                    type = status == 200 ? (reply.Length >= 2 && reply[0] == 'P' && reply[1] == 'K' ? "application/zip" : "application/octet-stream") : "text/plain; charset=utf-8";
                    if (reply == null) reply = Encoding.UTF8.GetBytes("not found: " + path);
                }
                hit.status = status;
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = reply.Length;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.OutputStream.Close();
            }
            catch (Exception e)
            {
                Log("http error: " + e);
                hit.status = 500;
                try
                {
                    ctx.Response.StatusCode = 500;
                    ctx.Response.Close();
                }
                catch (Exception) { }
            }
        }

        static void ParseFields(string text, Dictionary<string, string> into)
        {
            if (string.IsNullOrEmpty(text)) return;
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string k = eq >= 0 ? pair.Substring(0, eq) : pair;
                string v = eq >= 0 ? pair.Substring(eq + 1) : "";
                into[Decode(k)] = Decode(v);
            }
        }

        static string Decode(string s)
        {
            try { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
            catch (Exception) { return s; }
        }

        static byte[] Json(object o)
        {
            return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(o, o.GetType(), JsonOut));
        }

        /// <summary>The loginCheckStatsKey fields SceneLogin.CheckServerStates copies into DataNet.</summary>
        Dictionary<string, object> CheckPage()
        {
            ServerSettings s = Settings;
            return new Dictionary<string, object>
            {
                { "address", "127.0.0.1" },
                { "port", LoginPort },
                { "fb", s.Fb },
                { "iadact", s.IadAct },
                { "openiad", s.OpenIad },
                { "opentopiad", s.OpenTopIad },
                { "otherpath", s.OtherPath ?? "" },
                { "mycardsandbox", s.MyCardSandBox },
                { "config", s.ConfigPath },
                { "res", s.ResPath },
                { "video", s.VideoPath },
                { "gift", s.Gift },
                { "notice", s.Notice ?? "" },
                { "serverid", s.ServerId },
                { "servername", s.ServerName ?? "" },
                { "exchange", s.Exchange },
                { "isapp", s.IsApp },
                { "appid", s.AppId ?? "" },
                { "debug", s.Debug ?? "" },
            };
        }

        // ---- order pages (under lock (State)) ----
        object OrderPage(string file, string channel, HttpHit hit)
        {
            Dictionary<string, string> f = hit.fields;
            switch (file)
            {
                case "createorder.php":
                    return CreateOrder(channel, f);
                case "callback.php":
                    {
                        // The bridges post the store's receipt here; this stand-in verifies no
                        // payment, so the order stays unpaid and the answer says so.
                        string id = Field(f, "orderid");
                        ChargeOrder o = id.Length > 0 ? State.FindOrder(id) : null;
                        if (o == null)
                            foreach (ChargeOrder x in State.Orders)
                                if (f.ContainsKey("order_info") && f["order_info"].Contains(x.orderId)) o = x;
                        if (o != null) o.callbacks++;
                        string msg = o == null ? "no such order" : "order " + o.orderId + " is not paid";
                        return new Dictionary<string, object>
                        {
                            { "code", 1 }, { "result", -1 }, { "msg", msg }, { "purches_data", "" },
                        };
                    }
                case "iadclick.php":
                    return new Dictionary<string, object> { { "code", "0" }, { "msg", "" } };
                case "checkbind.php":
                    {
                        string uid = Field(f, "uid");
                        return new Dictionary<string, object> { { "code", "0" }, { "msg", State.Binds.ContainsKey(uid) ? "1" : "0" } };
                    }
                case "editbind.php":
                    {
                        string uid = Field(f, "uid");
                        if (uid.Length == 0) return new Dictionary<string, object> { { "code", "1" }, { "msg", "no uid" } };
                        State.Binds[uid] = Field(f, "buid");
                        return new Dictionary<string, object> { { "code", "0" }, { "msg", "绑定成功" } };
                    }
                case "checkhoneyp.php":
                    return new Dictionary<string, object> { { "code", "0" }, { "msg", "0" } };
                default:
                    return null;
            }
        }

        static string Field(Dictionary<string, string> f, string key)
        {
            string v;
            return f.TryGetValue(key, out v) && v != null ? v : "";
        }

        /// <summary>One order, answered with the union of the fields the bridges read
        /// (MYCARD/HUAWEI/GP/JQ/KC/WeiXin/FB PrepayInfo, XDNA's SZSDKChargeOrder).</summary>
        object CreateOrder(string channel, Dictionary<string, string> f)
        {
            string buyId = Field(f, "buy_id");
            if (Field(f, "account_id").Length == 0 || buyId.Length == 0)
                return new Dictionary<string, object>
                {
                    { "code", channel == "freeiad" ? (object)1 : "1" }, { "msg", "缺少 account_id 或 buy_id" }, { "buy_id", buyId }, { "pay_id", "" }, { "server_order_id", "" },
                    { "prepay", new Dictionary<string, object> { { "success", false }, { "return_msg", "bad request" } } }, { "isalipay", false },
                };

            ChargeOrder o = new ChargeOrder
            {
                orderId = DateTime.UtcNow.ToString("yyyyMMdd") + (State.NextOrderId++).ToString("D6"),
                channel = channel,
                accountId = Field(f, "account_id"),
                buyId = buyId,
                amount = Field(f, "amount"),
                package = Field(f, "sp"),
                gameId = Field(f, "gameid"),
                fields = new Dictionary<string, string>(f),
            };
            string title = "";
            JsonElement row;
            if (ShopRow(buyId, out row))
            {
                o.payId = Str(row, channel == "gppay" ? "googlepayid" : "payid");
                title = Str(row, "title");
            }
            State.Orders.Add(o);
            Log("order " + o.orderId + " created (" + channel + ", buy " + buyId + ")");

            string ts = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            int amountInt;
            int.TryParse(o.amount.Split('.')[0], out amountInt);
            return new Dictionary<string, object>
            {
                // FBPrepayInfo (freeiad) reads code as an int, XDNA's SZSDKChargeOrder as a string.
                { "code", channel == "freeiad" ? (object)0 : "0" },
                { "msg", "" },
                { "buy_id", o.buyId },
                { "pay_id", o.payId },
                { "server_order_id", o.orderId },
                { "sp_order_id", o.orderId },
                { "auth_code", "AUTH" + o.orderId },
                { "prepay", new Dictionary<string, object>
                    {
                        { "success", true }, { "noncestr", Guid.NewGuid().ToString("N") }, { "prepayid", "PRE" + o.orderId },
                        { "appid", Settings.AppId ?? "" }, { "package", "Sign=WXPay" }, { "partnerid", "" }, { "timestamp", ts },
                        { "sign", "" }, { "return_msg", "OK" },
                    } },
                { "alipay", "" },
                { "isalipay", false },
                // XDNAPrepayInfo
                { "amount", amountInt },
                { "ctype", "" },
                { "mode", Field(f, "mode") },
                { "payurl", "" },
                { "linkurl", "" },
                // SZSDKChargeOrder
                { "Amount", o.amount },
                { "Gamename", o.gameId },
                { "GameServer", Settings.ServerName ?? "" },
                { "GameServerID", Settings.ServerId.ToString() },
                { "RoleId", o.accountId },
                { "Rolename", "" },
                { "UserLevel", 1 },
                { "Orderid", o.orderId },
                { "Currencyname", "" },
                { "Proportion", 1.0 },
                { "isCustomPrice", false },
                { "CustomText", title },
                { "goodsId", o.payId },
                { "goodsCount", 1 },
                { "goodsCurrency", "" },
            };
        }

        /// <summary>The yj_shangcheng row whose id is buyId, read from the config bundle folder.</summary>
        bool ShopRow(string buyId, out JsonElement row)
        {
            row = default(JsonElement);
            int id;
            if (!int.TryParse(buyId, out id)) return false;
            foreach (JsonElement r in ConfigRows("yj_shangcheng"))
            {
                JsonElement v;
                if (r.TryGetProperty("id", out v) && v.ValueKind == JsonValueKind.Number && v.GetInt32() == id)
                {
                    row = r;
                    return true;
                }
            }
            return false;
        }

        /// <summary>The "Data" rows of the config bundle <name> (StreamingAssets/ConfigPath/<name>/<name>.json),
        /// empty when there is no such file. Rows are detached copies (JsonElement.Clone).</summary>
        public List<JsonElement> ConfigRows(string name)
        {
            List<JsonElement> rows = new List<JsonElement>();
            string file = Path.Combine(StreamingAssetsPath, Settings.ConfigPath, name, name + ".json");
            if (!File.Exists(file)) return rows;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    foreach (JsonElement r in doc.RootElement.GetProperty("Data").EnumerateArray())
                        rows.Add(r.Clone());
                }
            }
            catch (Exception e)
            {
                Log("config " + name + " unreadable: " + e.Message);
            }
            return rows;
        }

        static string Str(JsonElement row, string name)
        {
            JsonElement v;
            if (!row.TryGetProperty(name, out v)) return "";
            return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString();
        }

        // ---- resource server ----
        /// <summary>StreamingAssets/<path>: a folder as a zip of its files, a file as its bytes.</summary>
        byte[] Resource(string path, out int status)
        {
            string rel = path.Trim('/');
            status = 404;
            if (rel.Length == 0) return null;
            foreach (string seg in rel.Split('/'))
                if (seg == ".." || seg == ".") return null;
            // loadingclose 2 makes the client ask for its configs under "AndroidConfigGG2p52"
            // (LoadingMgr); without such a folder they come from ConfigPath.
            string first = rel.Split('/')[0];
            if (first.StartsWith("AndroidConfigGG2p5", StringComparison.Ordinal) && !Directory.Exists(Path.Combine(StreamingAssetsPath, first)))
                rel = Settings.ConfigPath.Trim('/') + rel.Substring(first.Length);
            string full = Path.GetFullPath(Path.Combine(StreamingAssetsPath, rel));
            if (!full.StartsWith(StreamingAssetsPath, StringComparison.Ordinal)) return null;
            if (Directory.Exists(full))
            {
                status = 200;
                return ZipFolder(full);
            }
            if (File.Exists(full))
            {
                status = 200;
                return File.ReadAllBytes(full);
            }
            return null;
        }

        static byte[] ZipFolder(string folder)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
                    Array.Sort(files, StringComparer.Ordinal);
                    foreach (string f in files)
                    {
                        string name = Path.GetRelativePath(folder, f).Replace('\\', '/');
                        ZipArchiveEntry e = zip.CreateEntry(name, CompressionLevel.Fastest);
                        using (Stream s = e.Open())
                        using (FileStream fs = File.OpenRead(f))
                            fs.CopyTo(s);
                    }
                }
                return ms.ToArray();
            }
        }
    }
}
