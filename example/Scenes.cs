// The host's part of the game: the three scenes as the editor would hold them (objects named as
// the scripts find them, the components and fields the game uses, blank art). Scene files are not
// written; each scene is a method that builds its objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scenes are built in code. Register ties each scene name to a builder method. Each builder
/// creates its objects, then calls WireScene. WireScene first runs Wire, which fills every
/// still-null serialized field with a placeholder. It then runs Link, which points script
/// references at scripts in the scene. Anything a builder sets before WireScene is kept as it is,
/// because Wire and Link only fill fields that are null.
/// </summary>
public static class Scenes
{
    static Sprite blank;
    /// <summary>
    /// Created once on first use and shared by every Sprite field that Wire fills. It is a 4x4
    /// texture with its pivot at the corner.
    /// </summary>
    static Sprite Blank => blank ??= Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);

    // GameObject fields the scripts copy with Instantiate or the pool: prefabs, kept out of the scene.
    static readonly HashSet<string> prefabs = new HashSet<string>
    {
        "jinbibuzu", "qingshuruzhengque", "jidanbuzu", "goumaichenggong", "zhengeili", "yuerbuzu", "tixianchenggong",
        "shuaidaile", "shipinjiazaizhong", "qingxuanze", "piaofuzou", "piaofuyou", "jidanbuzuo", "hongbaofly",
        "fuzhichenggong", "bucuoo", "baochunchenggong", "JieShuoChengGong", "yuzhiti", "btnLVItem",
        "squarePrefab", "blockPrefab", "wireBlockPrefab", "solidBlockPrefab", "undesroyableBlockPrefab",
        "thrivingBlockPrefab", "itemPrefab", "zhaDanBoomTeXiaoPrefab", "huoJianBoomTeXiaoPrefab",
        "shanDianTeXiaoPrefab", "huoJianXuanZhongTeXiaoPrefab", "g", "jidan_shangfu_yuzhiti",
    };

    // Panels (GameObject fields) that carry a script of the game, by owner type and field name.
    static readonly Dictionary<string, Type[]> panels = new Dictionary<string, Type[]>
    {
        ["UIManager.gongxihuode"] = new[] { typeof(GongXiHuoDe) },
        ["UIManager.tiXianJieMian"] = new[] { typeof(TiXianControl) },
        ["UIManager.yaoqinghaoyoujiemian"] = new[] { typeof(YaoQingHaoYouJieMian) },
        ["UIManager.fengxiangjiemian"] = new[] { typeof(FenXiangJieMian) },
        ["UIManager.shuohuoHongBao"] = new[] { typeof(ShouhuoHongBao) },
        ["UIManager.xinrendalibao"] = new[] { typeof(XinRenHongBao) },
        ["UIManager.zaixiandalibao"] = new[] { typeof(ZaiXianHongBao) },
        ["UIManager.xiaoChuHongBao"] = new[] { typeof(XiaoChuHongBao) },
        ["UIManager.qiriqiandao"] = new[] { typeof(QiRiQianDaoControl) },
        ["UIManager.DaZhuangPan"] = new[] { typeof(LuckyRoll) },
        ["UIManager.shezhiInfo"] = new[] { typeof(GeRenSheZhi) },
        ["UIManager.dengluhongbao"] = new[] { typeof(DengLuHongBao) },
        ["UIManager.cuowutishi"] = new[] { typeof(Cuowutishi) },
        ["WXdenglu.cuowutishi"] = new[] { typeof(Cuowutishi) },
        ["UIManager.piaofuzou"] = new[] { typeof(piaofuhongbao) },
        ["UIManager.piaofuyou"] = new[] { typeof(piaofuhongbao) },
        ["TiXianControl.tixianjilu"] = new[] { typeof(TiXianJiLuDaiMa) },
        ["YaoQingHaoYouJieMian.GongXianXiangQing"] = new[] { typeof(GongXianXiangQing) },
        ["YaoQingHaoYouJieMian.haoyouwei1"] = new[] { typeof(YaoQingHaoYouItemInfo) },
        ["YaoQingHaoYouJieMian.haoyouwei2"] = new[] { typeof(YaoQingHaoYouItemInfo) },
        ["YaoQingHaoYouJieMian.haoyouwei3"] = new[] { typeof(YaoQingHaoYouItemInfo) },
        ["YaoQingHaoYouJieMian.haoyouwei4"] = new[] { typeof(YaoQingHaoYouItemInfo) },
        ["JInfo.hongbaofly"] = new[] { typeof(Hongbaodifly) },
        ["Hongbaodifly.jinzi"] = new[] { typeof(Text) },
        ["Hongbaodifly.baizi"] = new[] { typeof(Text) },
        ["DaKaiLianJie.yuzhiti"] = new[] { typeof(UniWebView) },
        ["XuanGuan.btnLVItem"] = new[] { typeof(Button), typeof(LvBtnItem) },
    };

    // Pop-ups whose animation ends by calling their script's End (FlyEnd for a coupon flyer): the clip
    // plays each time the pop-up is shown.
    static readonly Dictionary<string, Type> ending = new Dictionary<string, Type>
    {
        ["bucuoo"] = typeof(GuLiTeXiaoYinCang), ["zhengeili"] = typeof(GuLiTeXiaoYinCang), ["shuaidaile"] = typeof(GuLiTeXiaoYinCang),
        ["jinbibuzu"] = typeof(JinBiBuZu), ["qingshuruzhengque"] = typeof(ZhengQueXingMing), ["fuzhichenggong"] = typeof(fuzhichenggong),
        ["yuerbuzu"] = typeof(tixianyuerbuzu), ["cuowutishi"] = typeof(Cuowutishi), ["hongbaofly"] = typeof(Hongbaodifly),
        ["jidan_shangfu_yuzhiti"] = typeof(Hongbaodifly),
    };

    // Pooled pop-ups with no end of their own: the game's pool timer returns them after its cd.
    static readonly HashSet<string> timed = new HashSet<string>
    {
        "shipinjiazaizhong", "goumaichenggong", "jidanbuzu", "jidanbuzuo", "qingxuanze", "baochunchenggong", "JieShuoChengGong", "tixianchenggong",
    };

    // Panels whose Image the scripts fetch.
    static readonly HashSet<string> images = new HashSet<string>
    {
        "FenXiangJieMian.erweima", "FenXiangJieMian.zhuanshulianjie", "FenXiangJieMian.weixinhaoyou", "FenXiangJieMian.pengyouquan",
    };

    // Panels shown from the start.
    static readonly HashSet<string> shown = new HashSet<string>
    {
        "WXdenglu.denglu", "JiaZaiKaiPing.kaipin", "JInfo.slider", "YaoQingHaoYouJieMian.haoyouwei1", "YaoQingHaoYouJieMian.haoyouwei2",
        "YaoQingHaoYouJieMian.haoyouwei3", "YaoQingHaoYouJieMian.haoyouwei4", "UIManager.zhuye1",
        // Entry buttons that only review mode hides (ShenHeBan.Init), and the share screen's four tabs.
        "ShenHeBan.qiandao_btn", "ShenHeBan.dazhuanpan_btn", "ShenHeBan.zhuye_hoongbao", "ShenHeBan.yuedengyu",
        "ShenHeBan.yaoqingzhuanqian", "ShenHeBan.tixian", "ShenHeBan.guwuguanggao", "ShenHeBan.yingyangjiguanggao",
        "FenXiangJieMian.weixinhaoyou", "FenXiangJieMian.pengyouquan", "FenXiangJieMian.erweima", "FenXiangJieMian.zhuanshulianjie",
    };

    /// <summary>
    /// Host.Start calls this before it loads WeiXinDengLu, so the builders and the execution order
    /// are in place when the first scene is built.
    /// </summary>
    public static void Register()
    {
        // Script execution order (project settings): the splash asks for its ad before the rest.
        Engine.ExecutionOrder[typeof(JiaZaiKaiPing)] = -100;
        SceneManager.Register("WeiXinDengLu", WeiXinDengLu);
        SceneManager.Register("PlayScene", PlayScene);
        SceneManager.Register("ZhuYe", ZhuYe);
    }

    // Objects under the Canvas are UI objects and get a RectTransform, as in the editor.
    static GameObject New(string name, Transform parent)
    {
        // The test uses parent.root, so an object at any depth under the top-level object named
        // Canvas gets a RectTransform. The Canvas itself has no parent, so it never gets one.
        var g = parent != null && parent.root.gameObject.name == "Canvas" ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // Passing false keeps the child's local position, rotation and scale as created, so each
        // new child sits at its parent's origin.
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }

    static GameObject Obj(string name, Transform parent = null, params Type[] types)
    {
        var g = New(name, parent);
        // Components are added in the order given, so Item comes after the SpriteRenderer and
        // Animator that Board then assigns to it.
        foreach (var t in types) g.AddComponent(t);
        return g;
    }
    static T Add<T>(string name, Transform parent = null) where T : Component => Obj(name, parent, typeof(T)).GetComponent<T>();

    /// <summary>
    /// Builds the login scene: the login UI, GameRoot with its three scripts, the GameManager with
    /// its board prefabs, the ad manager, the web-page opener and the pool.
    /// </summary>
    static void WeiXinDengLu()
    {
        var canvas = Obj("Canvas").transform;
        var kept = Obj("GameRoot");
        kept.AddComponent<HuoDuanJieKou>();
        kept.AddComponent<PlayerInfoData>();
        kept.AddComponent<TimeManager>();
        var gm = Add<GameManager>("GameManager");
        var wx = Add<WXdenglu>("WXdenglu", canvas);
        // Set by hand before WireScene, so Link leaves this field alone.
        Add<IAdsMgr>("IAdsMgr").wXdenglu = wx;
        var pages = Add<DaKaiLianJie>("DaKaiLianJie", canvas);
        pages.url1 = "https://api-game.example/agreement/privacy.html";
        pages.url2 = "https://api-game.example/agreement/user.html";
        Add<GameObjectPool>("GameObjectPool");
        // Board runs before WireScene, so the prefab fields it sets are not null and Wire skips
        // them. Otherwise Wire would replace them with bare objects.
        Board(gm);
        WireScene();
        // Assigned after WireScene. Whatever Link put in this field is replaced by the instance on
        // GameRoot.
        wx.huoDuanJieKou = kept.GetComponent<HuoDuanJieKou>();
        // The loading bar goes to 90% at once (cd 0) and waits there for the data; the scene's load
        // then fills the last 10% at 50% a second (cd2 above all it reaches).
        wx.speed = 50; wx.cd2 = 100;
    }

    // The board's prefabs live on the kept GameManager.
    static void Board(GameManager gm)
    {
        // An item prefab with a renderer, a collider, an animator and the Item script, tagged
        // Item. Its renderer and animator are assigned to the script by hand.
        var item = Engine.Prefab(Obj("Item", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator), typeof(Item)));
        item.tag = "Item";
        Obj("Effect", item.transform, typeof(SpriteRenderer));
        var it = item.GetComponent<Item>();
        it.sprRenderer = item.GetComponent<SpriteRenderer>(); it.anim = item.GetComponent<Animator>();
        gm.itemPrefab = item;
        var square = Engine.Prefab(Obj("Square", null, typeof(SpriteRenderer), typeof(AudioSource), typeof(Square)));
        square.GetComponent<SpriteRenderer>().enabled = false; // a square's glow, on only as the idle hint
        square.GetComponent<Square>().audioSource = square.GetComponent<AudioSource>();
        gm.squarePrefab = square;
        // Filled by field name through reflection. Each object is named after its field without
        // Prefab, so blockPrefab becomes an object named block.
        foreach (var f in new[] { "blockPrefab", "wireBlockPrefab", "solidBlockPrefab", "undesroyableBlockPrefab", "thrivingBlockPrefab" })
            typeof(GameManager).GetField(f).SetValue(gm, Engine.Prefab(Obj(f.Replace("Prefab", ""), null, typeof(SpriteRenderer))));
        foreach (var f in new[] { "zhaDanBoomTeXiaoPrefab", "huoJianBoomTeXiaoPrefab", "shanDianTeXiaoPrefab", "huoJianXuanZhongTeXiaoPrefab" })
        {
            // Each effect gets HuoJianTeXiao and ProjectileMover1. It is wired by hand here,
            // before Engine.Prefab takes it.
            var effect = Obj(f.Replace("Prefab", ""), null, typeof(SpriteRenderer), typeof(AudioSource), typeof(HuoJianTeXiao), typeof(ProjectileMover1));
            Wire(effect.GetComponent<HuoJianTeXiao>());
            typeof(GameManager).GetField(f).SetValue(gm, Engine.Prefab(effect));
        }
        // There are six effects and six sprite sets, one per colour 0..5. Each set holds four
        // blank levels.
        gm.fangKuaiTeXiao = Enumerable.Range(0, 6).Select(i => Engine.Prefab(Obj("TeXiao" + i, null, typeof(SpriteRenderer)))).ToList();
        gm.items = Enumerable.Range(0, 6).Select(i => new ItemSprite { ItemLevel = Enumerable.Range(0, 4).Select(_ => Blank).ToList() }).ToList();
        gm.ALLBOMB_Spirte = Enumerable.Range(0, 6).Select(_ => Blank).ToList();
        gm.posTransform = Obj("Pos", gm.transform).transform;
    }

    // What PlayScene and ZhuYe both hold: camera, event system, canvas, UIManager (with ShenHeBan
    // and the popup parent as child 0), the pool and the music.
    static Transform Hub(out UIManager um)
    {
        // The camera sits at z -20 with orthographicSize 10, so it shows 20 world units from
        // bottom to top. The MainCamera tag lets Camera.main find it, and Host.Tap relies on that.
        var cam = Obj("Main Camera", null, typeof(Camera), typeof(CameraSP)).GetComponent<Camera>();
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -20);
        cam.orthographicSize = 10;
        Add<EventSystem>("EventSystem");
        var canvas = Obj("Canvas").transform;
        um = Add<UIManager>("UIManager", canvas);
        um.gameObject.AddComponent<ShenHeBan>();
        // Popups is made before WireScene adds any GameObject children to UIManager. That keeps it
        // at child index 0.
        Obj("Popups", um.transform);
        Add<GameObjectPool>("GameObjectPool");
        Add<BGM_Control>("BGM_Control");
        return canvas;
    }

    /// <summary>
    /// Builds the game scene. The hub comes first, then the board's field, the HUD, the win and
    /// lose panels, settings, the nine nests, the splash and the broadcast strip. After WireScene,
    /// the pieces hidden in Wire's placeholders are completed.
    /// </summary>
    static void PlayScene()
    {
        var canvas = Hub(out var um);
        var pm = Add<PlayManager>("PlayManager");
        // Host.Show skips panels whose root holds GameFieldAnim, so nothing under this board
        // object is listed as a panel.
        var field = Obj("GameField", null, typeof(Animation), typeof(GameFieldAnim));
        Obj("Squares", field.transform); Obj("Items", field.transform);
        pm.GameField = field.transform;
        pm.firstSquarePosition = Vector2.zero;
        pm.songkai_cd = 5;
        Add<ChuanShanJiaGuangGaoDengLu>("ChuanShanJiaGuangGaoDengLu").pinTai = PinTai.chuanshanjia;
        um.page_Head = Add<UIPage_Head>("UIPage_Head", canvas);
        um.page_Tail = Add<UIPage_Tail>("UIPage_Tail", canvas);
        // Both panels are created and hidden before WireScene, so Wire leaves them alone.
        um.winPanel = Add<UiWinPanel>("UiWinPanel", canvas); um.winPanel.gameObject.SetActive(false);
        um.gameOverPanel = Add<UIGameOverPanel>("UIGameOverPanel", canvas); um.gameOverPanel.gameObject.SetActive(false);
        var sz = Add<SheZhiYouXiZhong>("SheZhi", canvas);
        // One object serves as the settings panel for both UIManager and SheZhiYouXiZhong.
        um.shezhi = sz.shezhi = sz.gameObject; um.sheZhiYouXiZhong = sz; sz.gameObject.SetActive(false);
        var farm = Add<JiAllCount>("JiAllCount", canvas);
        um.jiAllCount = farm;
        var row = Obj("JiWo", farm.transform).transform;
        // Nine nests, JiWo0..JiWo8. Each has a hidden shouhuohongbao holding one Image.
        farm.jInfo_list = Enumerable.Range(0, 9).Select(i =>
        {
            var nest = Obj("JiWo" + i, row, typeof(Image), typeof(Button), typeof(JInfo)).GetComponent<JInfo>();
            nest.image = nest.GetComponent<Image>();
            nest.shouhuohongbao = Obj("shouhuohongbao", nest.transform); nest.shouhuohongbao.SetActive(false);
            Obj("Image (1)", nest.shouhuohongbao.transform, typeof(Image));
            return nest;
        }).ToList();
        var kaiping = Add<JiaZaiKaiPing>("JiaZaiKaiPing", canvas);
        // The broadcast strip scrolls on a loop whose events draw the next line of each text.
        var strip = new AnimationClip { wrapMode = WrapMode.Loop };
        // The clip loops, calling Text1 at 2 seconds and Text2 at 4 seconds on each pass.
        strip.AddEvent(new AnimationEvent { time = 2, functionName = "Text1" });
        strip.AddEvent(new AnimationEvent { time = 4, functionName = "Text2" });
        Obj("lunbo", canvas, typeof(lunbo), typeof(Animation)).GetComponent<Animation>().clip = strip;
        Add<UISP>("UISP", canvas);
        // Must come before the lines below. The UIManager panels they read (piaofuzou,
        // xinrendalibao, DaZhuangPan, tiXianJieMian, yaoqinghaoyoujiemian, qiriqiandao) are made
        // by Wire and are null until then.
        WireScene();
        // Both floating panels get piaofuhongbao through the panels table. Only piaofuzou is
        // marked iszuo.
        um.piaofuzou.GetComponent<piaofuhongbao>().iszuo = true;
        // A second strip for the new-player gift, sharing the same clip. It is made after
        // WireScene, so it is wired by hand, and Link never reaches it.
        var newer = Obj("lunbo", um.xinrendalibao.transform, typeof(lunbo), typeof(Animation));
        newer.GetComponent<lunbo>().isxinren = true;
        newer.GetComponent<Animation>().clip = strip;
        Wire(newer.GetComponent<lunbo>());
        var roll = um.DaZhuangPan.transform;
        Obj("Background", roll, typeof(LuckyRoll2));
        var tixian = um.tiXianJieMian.GetComponent<TiXianControl>();
        var options = Obj("Options", tixian.transform).transform;
        tixian.fuweti = options;
        // Six withdraw options, Option0..Option5. The first three (i < 3) are the ones flagged
        // with a daily limit. This matches the server's first three options, which have daily
        // counts of 1, 1 and 2.
        tixian.fuweti_list = Enumerable.Range(0, 6).Select(i =>
        {
            var o = Obj("Option" + i, options, typeof(Toggle), typeof(TiXianItemInfo));
            Wire(o.GetComponent<TiXianItemInfo>());
            o.GetComponent<TiXianItemInfo>().isshengyucishu = i < 3; // the options with a daily limit
            return o.transform;
        }).ToList();
        // Fills the withdraw-record list up to five rows, under the tixianjilu panel that Wire
        // made.
        Rows(tixian.tixianjilu.GetComponent<TiXianJiLuDaiMa>().list_tiXianJiLuItem, typeof(TiXianJiLuItem), tixian.tixianjilu.transform);
        var invite = um.yaoqinghaoyoujiemian.GetComponent<YaoQingHaoYouJieMian>();
        var details = invite.GongXianXiangQing.GetComponent<GongXianXiangQing>();
        // The four haoyouwei panels got YaoQingHaoYouItemInfo from the panels table. They are read
        // by field name and added in order 1 to 4.
        for (int i = 1; i <= 4; i++) invite.list_yaoQingHaoYouItemInfo.Add(((GameObject)typeof(YaoQingHaoYouJieMian).GetField("haoyouwei" + i).GetValue(invite)).GetComponent<YaoQingHaoYouItemInfo>());
        Rows(details.list_tiXianJiLuItem, typeof(GongXianZhiItemInfo), details.transform);
        var sign = um.qiriqiandao.GetComponent<QiRiQianDaoControl>();
        // Seven rows, one for each day of the sign-in week.
        Rows(sign.list_qiriqiandaoinfo, typeof(QiRiQianDaoInfo), sign.transform, 7);
    }

    /// <summary>
    /// Counting starts at the list's current size, so existing entries count toward n. For example,
    /// a list holding 2 rows gains rows 2, 3 and 4, named type name plus index. A list already
    /// holding n or more rows gains none.
    /// </summary>
    static void Rows<T>(List<T> list, Type type, Transform parent, int n = 5) where T : Component
    {
        for (int i = list.Count; i < n; i++)
        {
            var row = (T)Obj(type.Name + i, parent, type).GetComponent(type);
            Wire(row);
            list.Add(row);
        }
    }

    /// <summary>
    /// Builds the home scene: the hub plus the home page, the level-select page with four chapter
    /// tabs, and the shop. Only the home page starts visible.
    /// </summary>
    static void ZhuYe()
    {
        // The home page's three tabs: home (continue), level select (a chapter tab per 10 levels
        // over one button grid) and the coin shop.
        var canvas = Hub(out var um);
        um.zhuye = Add<ZhuYe>("ZhuYe", canvas).gameObject;
        um.xuanguan = Obj("xuanguan", canvas);
        var grid = Add<XuanGuan>("XuanGuan", um.xuanguan.transform);
        for (int i = 0; i < 4; i++)
        {
            // Tab i covers levels i*10+1 to i*10+10. For example, i = 2 gives LvX3 with levels 21
            // to 30. Only the first tab starts on.
            var tab = Obj("LvX" + (i + 1), um.xuanguan.transform, typeof(Toggle), typeof(LvX)).GetComponent<LvX>();
            tab.GetComponent<Toggle>().isOn = i == 0;
            tab.guankaStart = i * 10 + 1; tab.guankaEnd = i * 10 + 10; tab.maxLv = 1; tab.xuanGuan = grid;
        }
        um.xuanguan.SetActive(false);
        um.shangdian = Add<ShangDianUi>("ShangDianUi", canvas).gameObject;
        um.shangdian.SetActive(false);
        WireScene();
    }

    static void WireScene()
    {
        // The ToList snapshot matters because Wire adds objects and components as it runs. Scripts
        // it adds are wired inside Wire itself.
        foreach (var c in AllComponents().ToList()) Wire(c);
        // Collected again so Link also reaches the scripts that Wire added to placeholders.
        var all = AllComponents().ToList();
        foreach (var c in all) Link(c, all);
    }

    static IEnumerable<MonoBehaviour> AllComponents()
    {
        // Only MonoBehaviours from the game's own assembly, the one holding UIManager, are
        // included. Engine and UI components are left out.
        return Engine.Objects().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(m => m.GetType().Assembly == typeof(UIManager).Assembly);
    }

    /// <summary>What the editor gives a component: serialized defaults and a blank placeholder for each reference.</summary>
    public static void Wire(Component c)
    {
        foreach (var f in Engine.SerializedFields(c.GetType()))
        {
            // A field that already has a value is kept. That is how builders and earlier passes
            // protect what they set.
            if (f.GetValue(c) != null) continue;
            // The key is Type.field, for example UIManager.gongxihuode, and is used with panels,
            // images and shown. The prefabs, timed and ending sets match the field name alone, so
            // cuowutishi counts for both UIManager and WXdenglu.
            var t = f.FieldType; var key = c.GetType().Name + "." + f.Name;
            object v = null;
            // Strings become empty, arrays get length 0 and lists start empty. Sprites share the
            // blank sprite, textures are 750x1334 named after the field, and audio clips are new.
            if (t == typeof(string)) v = "";
            else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(t);
            else if (t == typeof(Sprite)) v = Blank;
            else if (t == typeof(Texture2D)) v = new Texture2D(750, 1334) { name = f.Name };
            else if (t == typeof(AudioClip)) v = new AudioClip();
            else if (t == typeof(GameObject))
            {
                // A field named in prefabs gets a root object. Every other field gets a child of
                // the component's object.
                var g = New(f.Name, prefabs.Contains(f.Name) ? null : c.transform);
                panels.TryGetValue(key, out var types);
                // With no entry in the table, types stays null and nothing is added. Each added
                // script is wired at once, so its own fields get placeholders too. For example,
                // TiXianControl.tixianjilu gets TiXianJiLuDaiMa this way.
                foreach (var pt in types ?? Type.EmptyTypes) Wire(g.AddComponent(pt));
                if (images.Contains(key)) g.AddComponent<Image>();
                if (timed.Contains(f.Name)) g.AddComponent<JiShiQi>();
                if (ending.TryGetValue(f.Name, out var et))
                {
                    // The check avoids a second copy when the panels table already added the
                    // script, as with cuowutishi and JInfo.hongbaofly.
                    if (g.GetComponent(et) == null) Wire(g.AddComponent(et));
                    var clip = new AnimationClip();
                    // Two seconds into the clip, Hongbaodifly gets FlyEnd and every other script
                    // gets End.
                    clip.AddEvent(new AnimationEvent { time = 2, functionName = et == typeof(Hongbaodifly) ? "FlyEnd" : "End" });
                    g.AddComponent<Animation>().clip = clip;
                }
                // Prefabs are handed to Engine.Prefab. All other placeholders start hidden unless
                // their key is in shown.
                if (prefabs.Contains(f.Name)) Engine.Prefab(g);
                else g.SetActive(shown.Contains(key));
                v = g;
            }
            else if (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Text).Assembly)
            {
                var g = New(f.Name, c.transform);
                // For a component type from the engine's assembly, a Transform field gets the new
                // child's own transform. Any other type is added to that child.
                v = t == typeof(Transform) ? g.transform : g.AddComponent(t);
            }
            else if (!t.IsValueType && t.IsSerializable && !typeof(UnityEngine.Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null) v = Activator.CreateInstance(t);
            // A null v leaves the field null. References to the game's own scripts fall to Link.
            if (v != null) f.SetValue(c, v);
        }
    }

    // References to the game's own scripts point at the one in the scene, as wired in the editor.
    static void Link(Component c, List<MonoBehaviour> all)
    {
        // Only null fields whose type is a MonoBehaviour are filled. A field with no matching
        // script in the list stays null.
        foreach (var f in Engine.SerializedFields(c.GetType()))
            if (f.GetValue(c) == null && typeof(MonoBehaviour).IsAssignableFrom(f.FieldType))
            {
                // The first match in Engine.Objects order wins. With several instances, such as
                // the four YaoQingHaoYouItemInfo panels, every field gets the same first one.
                // Excluding c means a field of the script's own type takes another instance or
                // stays null.
                var found = all.FirstOrDefault(m => f.FieldType.IsInstanceOfType(m) && m != c);
                if (found != null) f.SetValue(c, found);
            }
    }
}
