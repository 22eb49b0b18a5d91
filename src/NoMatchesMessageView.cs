using strange.extensions.mediation.impl;

/// <summary>
/// The message shown instead of an empty match list.
/// </summary>
public class NoMatchesMessageView : View
{
    protected override void Awake()
    {
        base.Awake();
        Show(false);
    }

    public void Show(bool show)
    {
        gameObject.SetActive(show);
    }
}
