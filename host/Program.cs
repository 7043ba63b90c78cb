// The start: plays the engine's part for the game. It sets the build list, creates the Init
// scene's one script, runs frames and passes a person's typed commands on, one a line.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Each SceneType name becomes "Scenes/<name>", in the order Enum.GetNames gives them, so a scene's
// build index is that name's place in this list.
Engine.Scenes = Enum.GetNames(typeof(SceneType)).Select(n => "Scenes/" + n).ToList();
new GameObject("GameFacade").AddComponent<GameFacade>();
// One frame runs GameFacade's Start before the first command is read.
Engine.Frame();

string line;
// Reading stops at the end of input or at "quit"; either way Engine.Quit below sends
// OnApplicationQuit and saves PlayerPrefs.
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    // At most two parts: the command and everything after it as one argument, so "swipe Panel
    // left" gives "Panel left" for Swipe to split again.
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Console.WriteLine("> " + line.Trim());
    // A bad command, such as a missing argument or a path that is not there, prints its exception
    // and the loop reads on.
    try
    {
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            // Invariant culture keeps the dot as the decimal mark. Run rounds to frames of a
            // thirtieth of a second, so "wait 1.5" runs 45 frames and "wait 0.01" runs none.
            case "wait": Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
            case "click": Click(arg); break;
            case "press": FireButton().OnPointerDown(); break;
            case "release": FireButton().OnPointerUp(); break;
            case "swipe": Swipe(arg); break;
            case "sdk": SDKTool.Instance.SDKCallBack(arg); break;
            // With no argument this shows the Canvas tree; "/" passes null, which Show takes as
            // every root.
            case "show": Show(arg == "/" ? null : Lookup(arg ?? "Canvas"), ""); break;
            default: Console.WriteLine("commands: wait S | click PATH | press | release | swipe PATH left|right | sdk JSON | show [PATH] | quit"); break;
        }
    }
    catch (Exception e) { Console.WriteLine("[Exception] " + e); }
}
Engine.Quit();

// Finds a path under Canvas, or from the roots when it starts with '/', without making anything.
static Transform Lookup(string path)
{
    string[] parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
    IEnumerable<Transform> level = Engine.Roots.Select(g => g.transform);
    // Paths are under Canvas unless they begin with '/' or name Canvas first:
    // "BattlePanel(Clone)/FireBtn" walks Canvas, then BattlePanel(Clone), then FireBtn.
    if (!path.StartsWith("/") && parts[0] != "Canvas") parts = parts.Prepend("Canvas").ToArray();
    Transform found = null;
    foreach (string part in parts)
    {
        found = level.FirstOrDefault(t => t.name == part) ?? throw new ArgumentException("no " + path);
        level = found.Cast<Transform>();
    }
    return found;
}

static void Click(string path)
{
    Button button = Lookup(path).GetComponentsInChildren<Button>().FirstOrDefault();
    bool parentsActive = button != null && button.gameObject.activeInHierarchy;
    // onClick runs only for a Button that is enabled and whose object is active along with all its
    // parents.
    if (button == null || !parentsActive || !button.enabled) Console.WriteLine("not clickable: " + path);
    else button.onClick.Invoke();
}

// The fire button of the battle panel carries PressCheck.
static PressCheck FireButton() => Lookup("BattlePanel(Clone)").Find("FireBtn").GetComponent<PressCheck>();

static void Swipe(string arg)
{
    string[] words = arg.Split(' ');
    float dir = words[1] == "left" ? -1 : 1;
    // A press at (960, 540) and a drag of 100 pixels to one side reach every live behaviour's
    // OnGUI through Event.current.
    Engine.PostEvent(new UnityEngine.Event { type = UnityEngine.EventType.MouseDown, mousePosition = new Vector2(960, 540) });
    Engine.PostEvent(new UnityEngine.Event { type = UnityEngine.EventType.MouseDrag, mousePosition = new Vector2(960 + dir * 100, 540) });
    // The end of the drag then goes straight to each end-drag handler on the named object, with an
    // empty event.
    foreach (IEndDragHandler handler in Lookup(words[0]).GetComponents<IEndDragHandler>()) handler.OnEndDrag(new PointerEventData());
}

// Active objects with their texts, fill amounts, sprites and positions.
static void Show(Transform t, string indent)
{
    if (t == null)
    {
        foreach (GameObject root in Engine.Roots) Show(root.transform, "");
        return;
    }
    // An object that is inactive by itself is skipped, along with its whole subtree.
    if (!t.gameObject.activeSelf) return;
    var details = new List<string>();
    if (t.localPosition != Vector3.zero) details.Add("pos " + t.localPosition);
    foreach (Component c in t.GetComponents<Component>())
    {
        if (c is Text text) details.Add($"text \"{text.text}\"");
        if (c is Image image) details.Add($"fill {image.fillAmount:0.##}" + (image.sprite != null ? " sprite " + image.sprite.name : "") + (image.enabled ? "" : " disabled"));
        if (c is Button button && !button.enabled) details.Add("button disabled");
        if (c is MonoBehaviour && c.GetType().Assembly != typeof(Engine).Assembly) details.Add(c.GetType().Name);
    }
    Console.WriteLine(indent + t.name + (details.Count > 0 ? "  [" + string.Join(", ", details) + "]" : ""));
    foreach (Transform child in t) Show(child, indent + "  ");
}
