using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    //*************************************
    //SIDE MENU SIGNALS
    //*************************************

    /// <summary>
    /// This signal fired when we need to open side menu.
    /// </summary>
    public class OpenSideMenuSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired when we completelly closed menu.
    /// </summary>
    public class SideMenuClosedSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// This signal fired then we need to close side menu.
    /// </summary>
    public class HideSideMenuSignal : strange.extensions.signal.impl.Signal
    {

    }



    /// <summary>
    /// This signal fired when we need to open favourites.
    /// </summary>
    public class OpenFavouritesSignal : strange.extensions.signal.impl.Signal
    {

    }



    /// <summary>
    /// This signal fired then we need to close all menus and return to lobby page.
    /// </summary>
    public class CloseAllTopMenuSignal : strange.extensions.signal.impl.Signal
    {

    }




    /// <summary>
    /// This signal fired then user press logout as facebook button.
    /// </summary>
    public class SetLogOutAsFacebookSignal : strange.extensions.signal.impl.Signal
    {

    }



    /// <summary>
    /// This signal fired then user press logout as guest button.
    /// </summary>
    public class SetLogOutAsGuestSignal : strange.extensions.signal.impl.Signal
    {


    }


    /// <summary>
    /// This signal fired then user press logout button.
    /// </summary>
    public class LogInLogOutHandlerSignal : strange.extensions.signal.impl.Signal<string>
    {

    }

    //***************************************
    //SOUND SIGNALS
    //***************************************

    /// <summary>
    /// This signal fired then player press mute button.
    /// </summary>
    public class SoundMuteCommandSignal : strange.extensions.signal.impl.Signal<bool>
    {

    }

    /// <summary>
    /// This signal fired then player press Send Us email button.
    /// </summary>
    public class SendUsEmailCommandSignal : strange.extensions.signal.impl.Signal
    {

    }


    /// <summary>
    /// This signal will fired when odd type in side menu changing
    /// </summary>
    public class OddTypeChangingSignal : strange.extensions.signal.impl.Signal
    {
    }
}
