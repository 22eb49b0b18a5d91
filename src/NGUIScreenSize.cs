/*
 * Gives the NGUI screen width and height through a lazily found singleton. The size is read from
 * the UIWidget on the same object, whose anchors are refreshed once on first use.
 */
using UnityEngine;

public class NGUIScreenSize : MonoBehaviour
{
    /// <summary>
    /// This is static, so it caches the widget of whichever instance first called InitWidget.
    /// </summary>
    private static UIWidget _uiWidget;

    public static NGUIScreenSize Instance
    {
        get
        {
            // While no instance exists, every access searches the scene again and returns null if
            // none is found.
            if (_instance == null)
            {
                _instance = FindObjectOfType<NGUIScreenSize>();
            }
            return _instance;
        }
    }

    public float GetScreenWidth()
    {
        if (_uiWidget == null)
        {
            InitWidget();
        }

        return _uiWidget.width;
    }

    public float GetScreenHeight()
    {
        if (_uiWidget == null)
        {
            InitWidget();
        }

        return _uiWidget.height;
    }

    private void InitWidget()
    {
        _uiWidget = GetComponent<UIWidget>();
        _uiWidget.ResetAndUpdateAnchors();
    }

    private static NGUIScreenSize _instance;
}
