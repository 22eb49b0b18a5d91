using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// Carries no payload, so listeners learn only that the splash screen finished loading.
    /// </summary>
    public class SplashScreenLoadFinishedSignal : strange.extensions.signal.impl.Signal
    {

    }



    /// <summary>
    /// Setup push notifications in MobileInit and then send to server the id
    /// </summary>
    public class RegisterPushNotificationsSignal : strange.extensions.signal.impl.Signal
    {

    }


    /// <summary>
    /// Setup notification on local side. Set notification about end timers. 
    /// </summary>
    public class SetupLocalNotificationSignal : strange.extensions.signal.impl.Signal
    {

    }
}
