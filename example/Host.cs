// The host's commands, shared by the start (Program) and the tests.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Registers the scenes, loads the first one (WeiXinDengLu) and runs its first frame.
    /// The setting SEED fixes the random numbers (the board's colours).</summary>
    public static void Start()
    {
        Engine.Reset();
        if (int.TryParse(Environment.GetEnvironmentVariable("SEED"), out var seed)) UnityEngine.Random.InitState(seed);
        Scenes.Register();
        SceneManager.Load("WeiXinDengLu");
        Engine.Frame();
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static string Command(string line)
    {
        var p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (p[0])
        {
            case "click": Click(p[1], p.Length > 2 ? string.Join(" ", p.Skip(2)) : null); Engine.Frame(); return "";
            case "tap": Tap(F(p[1]), F(p[2])); return "";
            case "wait": Engine.Run(F(p[1])); return "";
            case "show": return Show();
            case "prefs": return string.Concat(PlayerPrefs.All.OrderBy(k => k.Key).Select(k => k.Key + " = " + k.Value + "\n"));
        }
        throw new ArgumentException("unknown command " + p[0]);
    }

    /// <summary>A wired button: calls Type.Method on the live component (on the object so named with
    /// Object/Type.Method), with one argument if given;
    /// Type.field of a Toggle flips that toggle; Type.field text of an InputField types the text.</summary>
    public static void Click(string target, string arg = null)
    {
        var slash = target.IndexOf('/');
        var name = slash < 0 ? null : target.Substring(0, slash);
        target = target.Substring(slash + 1);
        var dot = target.LastIndexOf('.');
        var type = typeof(UIManager).Assembly.GetType(target.Substring(0, dot)) ?? throw new ArgumentException("no type " + target.Substring(0, dot));
        // A disabled button takes no press.
        var all = Engine.Objects().Where(g => (name == null || g.name == name) && g.GetComponent<Button>()?.interactable != false).ToList();
        var comp = all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null)
            ?? all.Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null)
            ?? throw new ArgumentException("no live " + type.Name);
        var member = type.GetField(target.Substring(dot + 1))?.GetValue(comp);
        if (member is Toggle toggle) { toggle.isOn = !toggle.isOn; return; }
        if (member is InputField input) { input.text = arg ?? ""; return; }
        var m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(x => x.Name == target.Substring(dot + 1) && x.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new ArgumentException("no method " + target);
        var args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        try { m.Invoke(comp, args); }
        catch (TargetInvocationException e) { UnityEngine.Debug.LogException(e.InnerException); }
    }

    /// <summary>Presses and releases the pointer at a world point.</summary>
    public static void Tap(float x, float y)
    {
        var screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        Input.Press(screen); Engine.Frame();
        Input.Release(); Engine.Frame();
    }

    static string Path(Transform t) => t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;

    public static string Show()
    {
        var sb = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
        var active = Engine.Objects().Where(g => g.activeInHierarchy).ToList();
        // Panels: active objects holding nothing but the game's scripts (or nothing at all) and an animation.
        foreach (var g in active.Where(g => g.transform.parent != null && g.GetComponents<Component>().All(c => c is Transform || c is Animation || c.GetType().Assembly == typeof(UIManager).Assembly)))
            if (!g.transform.root.GetComponent<GameFieldAnim>()) sb.Append("panel ").Append(Path(g.transform)).Append('\n');
        foreach (var t in active.Select(g => g.GetComponent<Text>()).Where(t => t != null && t.text != ""))
            sb.Append("text ").Append(Path(t.transform)).Append(": ").Append(t.text).Append('\n');
        var gm = GameManager.gameManager;
        if (PlayManager.playManager != null && gm != null && gm.squaresArray != null && gm.squaresArray.Length > 0)
        {
            var first = gm.squaresArray[0] == null ? Vector3.zero : gm.squaresArray[0].transform.position;
            sb.Append("board level " + gm.openLevel + " score " + PlayManager.playManager.DeFen + " moves " + PlayManager.playManager.limitNumber + " state " + gm.gameState
                + " (cell r,c at x " + first.x.ToString("0.##", CultureInfo.InvariantCulture) + "+c, y " + first.y.ToString("0.##", CultureInfo.InvariantCulture) + "-r)\n");
            for (int r = 0; r < gm.maxRows; r++)
            {
                sb.Append("  ");
                for (int c = 0; c < gm.maxCols; c++) sb.Append(Cell(gm.squaresArray[r * gm.maxCols + c])).Append(' ');
                sb.Append('\n');
            }
        }
        return sb.ToString();
    }

    // A cell as two characters: the item (colour digit, R/C rocket, B bomb, A colour ball,
    // Q balloon, K/Z collectible, . none) and the cell (' ' plain, # hole, o bubble, i ice,
    // x crate, W wall, T thriving).
    static string Cell(Square s)
    {
        if (s == null) return "??";
        var item = s.item == null ? '.' : s.item.currentType switch
        {
            ItemsTypes.颜色 => (char)('0' + s.item.color),
            ItemsTypes.火箭_横 => 'R', ItemsTypes.火箭_竖 => 'C', ItemsTypes.炸弹 => 'B', ItemsTypes.消除球 => 'A',
            ItemsTypes.qiqiu => 'Q', ItemsTypes.qiaokeli => 'K', ItemsTypes.zhuanshi => 'Z', _ => '?',
        };
        var cell = s.Squaretype switch
        {
            SquareTypes.无 => '#', SquareTypes.泡泡 => 'o', SquareTypes.WIREBLOCK => 'i', SquareTypes.WIREBLOCK1 => 'i',
            SquareTypes.木箱 => 'x', SquareTypes.石墙 => 'W', SquareTypes.THRIVING => 'T', _ => ' ',
        };
        return "" + item + cell;
    }
}
