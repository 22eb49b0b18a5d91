/*
 * Connects the tutorial menu. ShowTutorialMenuViewSignal toggles the menu, and a tutorial button
 * press forwards its FTUETypeENUM through TutorialMenuButtonPressedSingal and then closes the
 * menu.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

public class TutorialMenuMediator : Mediator
{
    [Inject]
    public TutorialMenuView View { get; set; }

    [Inject]
    public ShowTutorialMenuViewSignal ShowTutorialMenuViewSignal { get; set; }

    [Inject]
    public TutorialMenuButtonPressedSingal TutorialMenuButtonPressedSingal { get; set; }

    public override void OnRegister()
    {
        View.Init();

        View.TutorialButtonSignal.AddListener(OnTutorialButton);
        ShowTutorialMenuViewSignal.AddListener(View.Show);
    }

    public override void OnRemove()
    {
        View.TutorialButtonSignal.RemoveListener(OnTutorialButton);
        ShowTutorialMenuViewSignal.RemoveListener(View.Show);
    }

    private void OnTutorialButton(FTUETypeENUM FTUEType)
    {
        // The choice is dispatched before Hide, so listeners run while the menu is still active.
        TutorialMenuButtonPressedSingal.Dispatch(FTUEType);
        View.Hide();
    }
}
