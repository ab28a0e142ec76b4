// Stand-in for the game's server (not the real one): answers every endpoint the client calls,
// on 127.0.0.1, from its own state, kept in server.json in the game's persistent folder (the folder
// given, else PERSISTENT_DATA_PATH, else ./persistent) and read back when it starts. Replies are
// {"code","message","data"} as the client reads them. Settings (environment): CONFIG_STATUS (1 real,
// 2 trial, 3 review; default 1), NEED_IDENTIFY_CARD (1 = a new login must pass the real-name check),
// APP_VERSION (newest version; default: the client's own), APP_FORCE_UPDATE (1 = must update),
// AD_ADVERTISER (1 or 5).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace GameServer
{
    public class User
    {
        public int id;
        public string account, token, nick_name, parent_id = "";
        public int hb, daily_sign_num, turntable_times, online_hb_times, clear_hb_times, unlock_house, nutrients_times;
        public bool newer_gift, signed_today, identified, minor;
        public double total_withdraw;
        public int unclaimed_contribution;
        public Dictionary<int, int> withdrawn_today = new Dictionary<int, int>();
        public List<(string status, float money, string time)> withdrawals = new List<(string, float, string)>();
        public List<(string nick, string time, int reward)> contributions = new List<(string, string, int)>();
        public DateTime day = DateTime.Today;
    }

    public class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly object gate = new object();
        public readonly Dictionary<int, User> Users = new Dictionary<int, User>();
        public string BaseUrl { get; }
        public int ConfigStatus = Setting("CONFIG_STATUS", 1);
        public bool NeedIdentifyCard = Setting("NEED_IDENTIFY_CARD", 0) == 1;
        public string AppVersion = Environment.GetEnvironmentVariable("APP_VERSION");
        public bool ForceUpdate = Setting("APP_FORCE_UPDATE", 0) == 1;
        public int Advertiser = Setting("AD_ADVERTISER", 1);
        public const int PageSize = 5, SpinsPerDay = 20, NutrientsPerDay = 10, InviteClaimMin = 3000;
        /// <summary>Withdraw options: yuan, daily times (0 = unlimited).</summary>
        public readonly (float money, int daily)[] WithdrawOptions = { (0.3f, 1), (1f, 1), (5f, 2), (10f, 0), (20f, 0), (50f, 0) };
        /// <summary>Set by a test to answer slowly (milliseconds).</summary>
        public int Delay;
        /// <summary>Set by a test: paths the server refuses (its error reply, as when it is busy).</summary>
        public readonly HashSet<string> Refused = new HashSet<string>();
        int nextId = 10001;
        readonly string file;
        string saved;

        class State { public int nextId; public Dictionary<int, User> users; }

        static int Setting(string name, int def) => int.TryParse(Environment.GetEnvironmentVariable(name), out var v) ? v : def;

        public Server(string folder = null, int port = 0)
        {
            folder ??= Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "persistent");
            file = Path.Combine(folder, "server.json");
            if (File.Exists(file))
            {
                saved = File.ReadAllText(file);
                var state = JsonConvert.DeserializeObject<State>(saved);
                nextId = state.nextId;
                foreach (var u in state.users) Users[u.Key] = u.Value;
            }
            if (port == 0) { var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); }
            BaseUrl = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            try
            {
                if (Delay > 0) Thread.Sleep(Delay);
                var req = ctx.Request;
                var form = new Dictionary<string, string>();
                if (req.HasEntityBody)
                {
                    var body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                    foreach (var pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
                    {
                        var kv = pair.Split('=', 2);
                        form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
                    }
                }
                byte[] bytes; string type = "application/json";
                var path = req.Url.AbsolutePath;
                if (path.StartsWith("/avatar/")) { bytes = Avatar(path); type = "image/png"; }
                else if (path == "/download/game.apk") { bytes = new byte[256 * 1024]; type = "application/vnd.android.package-archive"; }
                else
                {
                    object reply;
                    lock (gate)
                    {
                        reply = Handle(path, req.Headers, form);
                        var state = JsonConvert.SerializeObject(new State { nextId = nextId, users = Users });
                        if (state != saved)
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(file));
                            File.WriteAllText(file, saved = state);
                        }
                    }
                    bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
                }
                ctx.Response.ContentType = type;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception e) { ctx.Response.StatusCode = 500; Console.Error.WriteLine("[server] " + e); }
            finally { ctx.Response.Close(); }
        }

        static object Ok(object data) => new { code = 200, message = "", data };
        static object Fail(int code, string message) => new { code, message, data = (object)null };

        object Handle(string path, System.Collections.Specialized.NameValueCollection headers, Dictionary<string, string> form)
        {
            string F(string k) => form.TryGetValue(k, out var v) ? v : "";
            if (Refused.Contains(path)) return Fail(50001, "服务器繁忙");
            switch (path)
            {
                case "/rest/api3.do":
                    return new { data = new { t = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString() } };
                case "/system/getAppVersion":
                    return Ok(new
                    {
                        id = 1, app_name = "game", app_info = "新版本",
                        app_version = AppVersion ?? headers["versionname"] ?? "1.0.0",
                        down_url = BaseUrl + "/download/game.apk", is_must = ForceUpdate ? 1 : 0, version_number = 1,
                    });
                case "/User/login": return Login(F("code"), F("parent_id"));
            }
            var user = Users.Values.FirstOrDefault(u => u.token != null && u.token == headers["token"]);
            if (user == null) return Fail(401, "请先登录");
            NewDay(user);
            switch (path)
            {
                case "/user/logout": user.token = null; return Ok(new { });
                case "/user/identifyCard": return IdentifyCard(user, F("card_name"), F("card_num"));
                case "/game/init": return Ok(Init());
                case "/game/getUser": return Ok(GetUser(user));
                case "/game/updateData": return UpdateData(user, F("field"), F("add_hb"));
                case "/game/inviteIndex":
                    var children = Users.Values.Where(u => u.parent_id == user.id.ToString()).ToList();
                    return Ok(new
                    {
                        child_list = children.Select(c => new { c.nick_name, head = Head(c), total_reward = user.contributions.Where(x => x.nick == c.nick_name).Sum(x => x.reward), user_id = c.id }),
                        total_reward = user.unclaimed_contribution, total_users = children.Count,
                    });
                case "/game/inviteInfo":
                    return Ok(Page(user.contributions.AsEnumerable().Reverse().Select(c => (object)new { nick_name = c.nick, create_time = c.time, c.reward }), F("page")));
                case "/game/getInviteReward":
                    if (user.unclaimed_contribution < InviteClaimMin) return Fail(40003, "贡献值满" + InviteClaimMin + "才能提取");
                    int hb = user.unclaimed_contribution;
                    user.unclaimed_contribution = 0; user.hb += hb;
                    return Ok(new { hb });
                case "/game/withdrawRecord":
                    return Ok(Page(user.withdrawals.AsEnumerable().Reverse().Select(w => (object)new { w.status, w.money, create_time = w.time }), F("page")));
                case "/game/doWithdraw": return DoWithdraw(user, F("config_id"));
                case "/ad/get": return Ok(Ads(F("position_code")));
            }
            return Fail(404, "接口不存在");
        }

        object Login(string code, string parentId)
        {
            if (string.IsNullOrEmpty(code)) return Fail(40001, "缺少code");
            // The WeChat account is the part of the code before its last '-' (the nonce).
            var account = code.Contains('-') ? code.Substring(0, code.LastIndexOf('-')) : code;
            var user = Users.Values.FirstOrDefault(u => u.account == account);
            bool isNew = user == null;
            if (isNew)
            {
                user = new User { id = nextId++, account = account };
                user.nick_name = "玩家" + user.id;
                if (int.TryParse(parentId, out var p) && Users.ContainsKey(p)) user.parent_id = parentId;
                Users[user.id] = user;
            }
            if (user.minor) return Fail(430, "未成年人不能登录");
            user.token = Guid.NewGuid().ToString("N");
            return Ok(new { user.token, is_new_user = isNew ? "1" : "0", need_identify_card = NeedIdentifyCard && !user.identified ? "1" : "0" });
        }

        object IdentifyCard(User user, string name, string card)
        {
            if (string.IsNullOrWhiteSpace(name) || card.Length != 18 || !DateTime.TryParseExact(card.Substring(6, 8), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var birth))
                return Fail(40004, "身份信息有误");
            if (birth.AddYears(18) > DateTime.Today) { user.minor = true; return Fail(430, "未成年人不能参与"); }
            user.identified = true;
            return Ok(new { });
        }

        void NewDay(User u)
        {
            if (u.day == DateTime.Today) return;
            u.day = DateTime.Today;
            u.signed_today = false; u.turntable_times = u.online_hb_times = u.clear_hb_times = u.nutrients_times = 0;
            u.withdrawn_today.Clear();
        }

        string Head(User u) => BaseUrl + "/avatar/" + u.id + ".png";

        object Init() => new
        {
            newer_gift_broadcast = new[] { "玩家10086领取了新人红包", "玩家20233领取了新人红包", "玩家31415领取了新人红包" },
            newer_gift_reward = 3000,
            default_make_egg_num = 10,
            online_reward = new { min = 100, max = 300, max_times = 10, interval = 60 },
            clear_reward = new { min = 100, max = 300, max_times = 10, interval = 20 },
            online_screen = new { max_times = 10, interval = 30 },
            harvest_reward = new { min = 200, max = 500 },
            finish_game_reward = 100,
            bubble_reward = new { min = 50, max = 150 },
            bubble_time_interval = 30,
            buuble_max_num = 2,
            invite_icon = "1",
            invite_url = BaseUrl + "/invite",
            daily_sign_reward = Enumerable.Range(1, 7).Select(d => new { day = d, reward = d * 100 }),
            withdraw_user_broadcast = new[] { "玩家10086提现了0.3元", "玩家20233提现了1元", "玩家31415提现了5元" },
            withdraw_config = WithdrawOptions.Select((w, i) => new { config_id = i + 1, w.money, need_hb = (int)Math.Round(w.money * 10000), daily_times = w.daily }),
            turntable_big_reward = new { min = 500, max = 1000, rate = 0.1 },
            turntable_middle_reward = new { min = 200, max = 500, rate = 0.3 },
            turntable_small_reward = new { min = 50, max = 200, rate = 0.6 },
            sync_interval = 10,
            config_status = ConfigStatus,
            game_point = 1000,
            seat_num = 3,
        };

        object GetUser(User u) => new
        {
            u.id, user_id = u.id.ToString(), u.nick_name, head = Head(u), u.hb, total_hb = u.hb.ToString(),
            u.daily_sign_num, is_daily_sign = u.signed_today ? "1" : "0", is_get_newer_gift = u.newer_gift ? "1" : "0",
            u.turntable_times, u.online_hb_times, u.clear_hb_times, u.unlock_house, u.total_withdraw,
            withdraw_record = WithdrawOptions.Select((w, i) => new { config_id = i + 1, times = w.daily == 0 ? 99 : Math.Max(0, w.daily - u.withdrawn_today.GetValueOrDefault(i + 1)) }),
            nutrients = new { current_times = u.nutrients_times, max_times = NutrientsPerDay },
        };

        object UpdateData(User u, string field, string add)
        {
            if (!int.TryParse(add, out var n) || n < 0) return Fail(40005, "数量有误");
            switch (field)
            {
                case "newer_hb": if (u.newer_gift) return Fail(40006, "新人红包已领取"); u.newer_gift = true; break;
                case "online_hb": u.online_hb_times++; break;
                case "clear_hb": u.clear_hb_times++; break;
                case "sign_hb":
                    if (u.signed_today) return Fail(40007, "今天已签到");
                    u.signed_today = true; u.daily_sign_num = u.daily_sign_num % 7 + 1; break;
                case "turntable_hb":
                    if (u.turntable_times >= SpinsPerDay) return Fail(40008, "今天的抽奖次数已用完");
                    u.turntable_times++; break;
                case "harvest_hb": case "bubble_hb": case "hatch_hb": break;
                case "unlock_house": u.unlock_house = Math.Min(9, u.unlock_house + 1); return Ok(new { });
                case "nutrients":
                    if (u.nutrients_times >= NutrientsPerDay) return Fail(40009, "今天的次数已用完");
                    u.nutrients_times++; return Ok(new { });
                default: return Fail(40010, "未知字段");
            }
            u.hb += n;
            // An inviter earns a tenth of what the invited player earns.
            if (int.TryParse(u.parent_id, out var p) && Users.TryGetValue(p, out var parent) && n / 10 > 0)
            {
                parent.unclaimed_contribution += n / 10;
                parent.contributions.Add((u.nick_name, DateTime.Now.ToString("yyyy-MM-dd HH:mm"), n / 10));
            }
            return Ok(new { });
        }

        object DoWithdraw(User u, string configId)
        {
            if (!int.TryParse(configId, out var id) || id < 1 || id > WithdrawOptions.Length) return Fail(40011, "提现档位不存在");
            var (money, daily) = WithdrawOptions[id - 1];
            if (NeedIdentifyCard && !u.identified) return Fail(40012, "请先实名认证");
            if (daily != 0 && u.withdrawn_today.GetValueOrDefault(id) >= daily) return Fail(40013, "今天的提现次数已用完");
            int cost = (int)Math.Round(money * 10000);
            if (u.hb < cost) return Fail(40014, "余额不足");
            u.hb -= cost; u.total_withdraw += money;
            u.withdrawn_today[id] = u.withdrawn_today.GetValueOrDefault(id) + 1;
            u.withdrawals.Add(("0", money, DateTime.Now.ToString("yyyy-MM-dd HH:mm")));
            return Ok(new { });
        }

        static object Page(IEnumerable<object> rows, string page)
        {
            var all = rows.ToList();
            int total = Math.Max(1, (all.Count + PageSize - 1) / PageSize);
            int p = int.TryParse(page, out var v) ? Math.Clamp(v, 1, total) : 1;
            return new { list = all.Skip((p - 1) * PageSize).Take(PageSize), current_page = p, total_page = total };
        }

        // Position codes the client asks for, by the kind of slot the game shows there.
        static readonly string[] Splash = { "CL0692937" };
        static readonly string[] Feed = { "CL1662937", "CL4922938", "CL6162938", "CL12252938" };
        static readonly string[] Interstitial = { "CL3842937", "CL8552938", "CL9332938", "CL14632938", "CL15562938" };

        object Ads(string position)
        {
            int type = Splash.Contains(position) ? 6 : Feed.Contains(position) ? 2 : Interstitial.Contains(position) ? 4 : 7;
            return new[] { new { code = "slot-" + position, code_name = position, advertiser = Advertiser, type } };
        }

        // A plain avatar: one colour from the user id.
        static byte[] Avatar(string path)
        {
            int.TryParse(Path.GetFileNameWithoutExtension(path), out var id);
            const int size = 64;
            var px = new byte[size * size * 4];
            for (int i = 0; i < px.Length; i += 4) { px[i] = (byte)(id * 37); px[i + 1] = (byte)(id * 91); px[i + 2] = (byte)(id * 53); px[i + 3] = 255; }
            using var ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(px, size, size, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
            return ms.ToArray();
        }

        public void Dispose() { try { listener.Stop(); listener.Close(); } catch { } }
    }
}
