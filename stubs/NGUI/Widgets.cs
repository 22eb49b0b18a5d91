// Stand-in for NGUI: widgets are plain components that hold their values; click lists of
// EventDelegate; grids and tables order their children; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback call;

    public EventDelegate(Callback call) { this.call = call; }

    public void Execute() { call?.Invoke(); }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var d in list.ToArray()) d.Execute();
    }
}

/// <summary>The current language; no texts are loaded, so each key stands for its own text.</summary>
public static class Localization
{
    public delegate void OnLocalizeNotification();

    public static OnLocalizeNotification onLocalize;
    private static string _language = "English";

    static Localization()
    {
        StandIn.Engine.Resetting += () =>
        {
            onLocalize = null;
            _language = "English";
        };
    }

    public static string language
    {
        get { return _language; }
        set
        {
            _language = value;
            onLocalize?.Invoke();
        }
    }

    public static string Get(string key)
    {
        return key;
    }
}

public abstract class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public int absolute;
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public void UpdateAnchors() { }
    public void ResetAndUpdateAnchors() { }
}

public class UIWidget : UIRect
{
    public float alpha { get; set; } = 1f;
    public Color color { get; set; } = Color.white;
    public int depth { get; set; }
    public int width { get; set; } = 100;
    public int height { get; set; } = 100;
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";
}

public abstract class UIBasicSprite : UIWidget
{
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    public float fillAmount { get; set; } = 1f;
    public Flip flip { get; set; }
    public bool invert { get; set; }
}

public class UISprite : UIBasicSprite
{
    private static readonly UIAtlas names = new UIAtlas();

    public string spriteName { get; set; } = "";

    /// <summary>Atlases are names only: every sprite name is in the atlas.</summary>
    public UIAtlas atlas { get; set; } = names;

    public void MakePixelPerfect() { }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture { get; set; }
}

public class UIAtlas : MonoBehaviour
{
    public UISpriteData GetSprite(string name) { return new UISpriteData { name = name }; }
}

public class UISpriteData
{
    public string name;
}

public class UIPanel : UIRect
{
    public float alpha { get; set; } = 1f;
}

public class UIWidgetContainer : MonoBehaviour { }

public class UIButtonColor : UIWidgetContainer
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public State state { get; set; }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public bool isEnabled { get; set; } = true;

    /// <summary>A tap: runs the click list of an enabled button.</summary>
    public void Click()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIProgressBar : UIWidgetContainer
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    private float _value;

    /// <summary>Setting another value (a drag of the thumb) runs the change list while the bar is active.</summary>
    public float value
    {
        get { return _value; }
        set
        {
            if (_value == value) return;
            _value = value;
            if (gameObject.activeInHierarchy && enabled) EventDelegate.Execute(onChange);
        }
    }

    /// <summary>A tap on the bar moves the thumb to the tap; a tap with no position is at its middle.</summary>
    void OnClick() { value = 0.5f; }
}

public class UISlider : UIProgressBar { }

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition() { }
}

public class UIGrid : UIWidgetContainer
{
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public delegate void OnReposition();

    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;
    public Sorting sorting { get; set; }

    public bool repositionNow { set { if (value) Reposition(); } }

    public List<Transform> GetChildList()
    {
        var list = transform.children.Where(t => t.gameObject.activeSelf && !t.destroyed).ToList();
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
        return list;
    }

    /// <summary>Puts the children in the grid's order.</summary>
    public void Reposition()
    {
        var list = GetChildList();
        for (int i = 0; i < list.Count; i++) list[i].SetSiblingIndex(i);
        onReposition?.Invoke();
    }
}

public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();

    public OnReposition onReposition;

    public bool repositionNow { set { if (value) onReposition?.Invoke(); } }
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = UnityEngine.Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        return go;
    }

    public static void DestroyChildren(Transform t)
    {
        foreach (Transform child in t) UnityEngine.Object.Destroy(child.gameObject);
    }
}

public class UIPopupList : UIWidgetContainer
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    private string _value;

    /// <summary>Setting another value runs the change list, with this list as current.</summary>
    public string value
    {
        get { return _value; }
        set
        {
            if (_value == value) return;
            _value = value;
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }

    public void Clear() { items.Clear(); }
}

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public OnCenterCallback onCenter;

    public GameObject centeredObject { get; private set; }

    /// <summary>Centres that child, as a swipe that ends on it does.</summary>
    public void CenterOn(Transform target)
    {
        centeredObject = target.gameObject;
        onCenter?.Invoke(centeredObject);
    }
}

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public OnInitializeItem onInitializeItem;
    public int itemSize = 100;
    public int minIndex;
    public int maxIndex;

    /// <summary>
    /// Puts the children in name order down the list and fills each: the n-th is at real index -n,
    /// within minIndex and maxIndex.
    /// </summary>
    public void SortAlphabetically()
    {
        var children = transform.children.Where(t => t.gameObject.activeSelf && !t.destroyed).OrderBy(t => t.name, StringComparer.Ordinal).ToList();
        for (int i = 0; i < children.Count; i++)
        {
            children[i].SetSiblingIndex(i);
            if (-i >= minIndex && -i <= maxIndex) onInitializeItem?.Invoke(children[i].gameObject, i, -i);
        }
    }
}

/// <summary>NGUI's input: the last touch point, and a sideways drag sent to an object as a finger would.</summary>
public class UICamera : MonoBehaviour
{
    public static RaycastHit lastHit;

    public static void Drag(GameObject target, float distance, int steps = 10)
    {
        lastHit = new RaycastHit { point = target.transform.position };
        target.SendMessage("OnDragStart");
        for (int i = 0; i < steps; i++)
        {
            var delta = new Vector2(distance / steps, 0);
            lastHit = new RaycastHit { point = lastHit.point + new Vector3(delta.x, 0, 0) };
            foreach (var c in target.GetComponentsInChildren<MonoBehaviour>().Where(c => c.gameObject == target)) StandIn.Engine.Send(c, "OnDrag", delta);
        }
        target.SendMessage("OnDragEnd");
    }
}

/// <summary>Springs an object to a position; nothing is drawn, so it is there at once.</summary>
public class SpringPosition : MonoBehaviour
{
    public static void Begin(GameObject go, Vector3 pos, float strength)
    {
        go.transform.localPosition = pos;
    }
}
