/*
 * Tutorial picker menu with eight buttons, each bound in Init to dispatch one FTUETypeENUM value
 * on TutorialButtonSignal. A CloseBG trigger hides the menu. The view only raises the signal;
 * closing after a choice is left to the mediator, and Show works as a toggle.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class TutorialMenuView : View
{
	private UIButton mainMenuButton;
    private UIButton realPlayButton;
    private UIButton betInButton;
    private UIButton virtualPlayButton;
    private UIButton multiplayerButton;
    private UIButton multiplayerJoinButton;
    private UIButton multiplayerCreateButton;
    private UIButton leftMenuButton;

    private UIEventTrigger closeEventTrigger;

    internal strange.extensions.signal.impl.Signal<FTUETypeENUM> TutorialButtonSignal = new strange.extensions.signal.impl.Signal<FTUETypeENUM>();

    internal void Init()
	{
        // Each lookup expects a direct child with exactly this name. A missing child makes Init
        // throw when GetComponent is called on the null Transform, and every button after it stays
        // unbound.
        mainMenuButton = transform.FindChild("MainMenu").GetComponent<UIButton>();
        realPlayButton = transform.FindChild("RealPlay").GetComponent<UIButton>();
        betInButton = transform.FindChild("BetIn").GetComponent<UIButton>();
        virtualPlayButton = transform.FindChild("VirtualPlay").GetComponent<UIButton>();
        multiplayerButton = transform.FindChild("Multiplayer").GetComponent<UIButton>();
        multiplayerJoinButton = transform.FindChild("MultiplayerJoin").GetComponent<UIButton>();
        multiplayerCreateButton = transform.FindChild("MultiplayerCreate").GetComponent<UIButton>();
        leftMenuButton = transform.FindChild("LeftMenu").GetComponent<UIButton>();

        closeEventTrigger = transform.FindChild("CloseBG").GetComponent<UIEventTrigger>();

        // EventDelegate.Set replaces existing onClick delegates, so each button carries only its
        // own lambda even if Init runs again.
        EventDelegate.Set(mainMenuButton.onClick, () => TutorialButtonSignal.Dispatch(FTUETypeENUM.Main));
        EventDelegate.Set(realPlayButton.onClick, () => TutorialButtonSignal.Dispatch(FTUETypeENUM.RealWorld));
        EventDelegate.Set(betInButton.onClick, () => TutorialButtonSignal.Dispatch(FTUETypeENUM.BetIn));
        EventDelegate.Set(virtualPlayButton.onClick, () => TutorialButtonSignal.Dispatch(FTUETypeENUM.Virtual));
        EventDelegate.Set(multiplayerButton.onClick, () => TutorialButtonSignal.Dispatch(FTUETypeENUM.MPLobby));
        EventDelegate.Set(multiplayerJoinButton.onClick, () => TutorialButtonSignal.Dispatch(FTUETypeENUM.MPJoin));
        EventDelegate.Set(multiplayerCreateButton.onClick, () => TutorialButtonSignal.Dispatch(FTUETypeENUM.MPCreate));
        EventDelegate.Set(leftMenuButton.onClick, () => TutorialButtonSignal.Dispatch(FTUETypeENUM.SideMenu));
        EventDelegate.Set(closeEventTrigger.onClick, Hide);
    }

    internal void Show()
    {
        // A second show signal while the menu is open closes it instead of reopening it.
        if(gameObject.activeSelf) Hide();
        else gameObject.SetActive(true);
    }

    internal void Hide()
    {
        gameObject.SetActive(false);
    }
}
