using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// A friend in a friends list: name, whether the friend plays, and a tap that picks or
/// unpicks the friend.
/// </summary>
public class InviteFriendItemView : View
{
    [Inject]
    public InviteFriendOnClickItemSignal InviteFriendOnClickItemSignal { get; set; }

    public FacebookUser FacebookUser { get; private set; }

    public void SetFacebookUser(FacebookUser user)
    {
        FacebookUser = user;
        gameObject.SetActive(true);
        transform.FindChild("Name").GetComponent<UILabel>().text = user.Name;
        transform.FindChild("Playing").gameObject.SetActive(user.IsPlaying);
        ShowSelected(user.IsSelectedForInvite);
    }

    public void ShowSelected(bool selected)
    {
        transform.FindChild("Selected").gameObject.SetActive(selected);
    }

    public void Clear()
    {
        FacebookUser = null;
        gameObject.SetActive(false);
    }

    void OnClick()
    {
        if (FacebookUser != null)
        {
            InviteFriendOnClickItemSignal.Dispatch(this);
        }
    }
}
