using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// Open side menu and show friends page.
    /// </summary>
    public class OpenFriendsMenuSignal : strange.extensions.signal.impl.Signal
    {
    }

    /// <summary>
    /// Close friends menu in side menu
    /// </summary>
    public class CloseFriendsMenuSignal : strange.extensions.signal.impl.Signal
    {
    }


    /// <summary>
    /// This signal fired then we need to send invitations to facebook.
    /// </summary>
    public class InviteFriendsSignal : strange.extensions.signal.impl.Signal
    {
    }


    /// <summary>
    /// This signal fired then we need to create and fill friends list in side menu.
    /// </summary>
    public class FillFriendsPageSignal : strange.extensions.signal.impl.Signal<int>
    {
    }

    /// <summary>
    /// This signal will fired when friends filled
    /// </summary>
    public class SideMenuCreateFriendsCommandSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we need to close side menu.
    /// </summary>
    public class CloseSideMenuSignal : strange.extensions.signal.impl.Signal
    {
    }




    /// <summary>
    /// This signal fired then we need to destroy friends page.
    /// </summary>
    public class DestroyFriendsPageSignal : strange.extensions.signal.impl.Signal
    {
    }





    /// <summary>
    /// This signal will fired when we select friend for inviting in friends page.
    /// </summary>
    public class SelectFriendForInviting : strange.extensions.signal.impl.Signal
    {
    }


    /// <summary>
    /// This signal will fired when clear selected friends for inviting.
    /// </summary>
    public class ClearSelectedFriendsForInviting : strange.extensions.signal.impl.Signal
    {
    }
}
