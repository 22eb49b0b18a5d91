/*
 * StrangeIoC signals for the first-time-user tutorial flow, mostly Show and Hide pairs for the
 * lobby, carousel sport, carousel match and four bet-in steps, plus lockers and a tutorial menu.
 * Each class holds no logic and only fixes a payload type. Listeners or commands bound to a signal
 * run when Dispatch is called on it. Nearly all take no payload. The carousel match show signal
 * takes a bool, and the tutorial menu button signal takes an FTUETypeENUM.
 */
namespace Assets.Scripts.IOC.Signal
{
    public class ShowLobbyFTUESignal : strange.extensions.signal.impl.Signal
    {
    }

    public class ShowVirtualTutorialSignal : strange.extensions.signal.impl.Signal
    {
    }

    /// <summary>
    /// The first letter of "Сarousel" in this name and in the carousel match show signal is a
    /// Cyrillic character, so references must copy the name exactly as written.
    /// </summary>
    public class ShowСarouselSportFTUESignal : strange.extensions.signal.impl.Signal
    {
    }


    /// <summary>
    /// Unlike its Hide counterpart, this signal carries a bool, so listeners and Dispatch calls
    /// must both use that one-argument form.
    /// </summary>
    public class ShowСarouselMatchFTUESignal : strange.extensions.signal.impl.Signal<bool>
    {
    }



    public class ShowBetInTypeFTUESignal : strange.extensions.signal.impl.Signal
    {
    }


    public class ShowBetInSideFTUESignal : strange.extensions.signal.impl.Signal
    {
    }


    public class ShowBetInSliderFTUESignal : strange.extensions.signal.impl.Signal
    {
    }

    public class ShowBetInButtonFTUESignal : strange.extensions.signal.impl.Signal
    {
    }

    public class HideLobbyFTUESignal : strange.extensions.signal.impl.Signal
    {
    }
        public class HideCarouselSportFTUESignal : strange.extensions.signal.impl.Signal
    {
    }
        public class HideCarouselMatchFTUESignal : strange.extensions.signal.impl.Signal
    {
    }
    public class HideBetInTypeFTUESignal : strange.extensions.signal.impl.Signal
    {
    }
    public class HideBetInSideFTUESignal : strange.extensions.signal.impl.Signal
    {
    }
    public class HideBetInSliderFTUESignal : strange.extensions.signal.impl.Signal
    {
    }
    public class HideBetInButtonFTUESignal : strange.extensions.signal.impl.Signal
    {
    }
    public class LockStartBetInFTUESignal : strange.extensions.signal.impl.Signal
    {
    }
    //tutorial signals
    public class LobbyTutorialLockerSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class MPTutorialLockerSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class ShowTutorialMenuViewSignal : strange.extensions.signal.impl.Signal
    {


    }

    /// <summary>
    /// Carries one FTUETypeENUM value, so handlers can tell which tutorial menu entry was chosen.
    /// </summary>
    public class TutorialMenuButtonPressedSingal : strange.extensions.signal.impl.Signal<FTUETypeENUM>
    {
    }
}
