using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// The lucky animation over an empty carousel container: a 2x or 4x multiplier or a lucky bet,
/// until it ends or stops.
/// </summary>
public class LuckyAnimationView : View
{
    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public RunLuckyAnimationSignal RunLuckyAnimationSignal { get; set; }

    public ContainerView Container { get; private set; }
    public AnimationType Type { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        CarouselModel.AnimationView = this;
        RunLuckyAnimationSignal.AddListener(RunLuckyAnimation);
        EndLuckyAnimation();
    }

    protected override void OnDestroy()
    {
        RunLuckyAnimationSignal.RemoveListener(RunLuckyAnimation);
        base.OnDestroy();
    }

    private void RunLuckyAnimation(ContainerView container, AnimationType type)
    {
        Container = container;
        Type = type;
        transform.parent = container.Transform;
        GetComponent<UISprite>().spriteName = type.ToString();
        gameObject.SetActive(type != AnimationType.NotActive);
    }

    /// <summary>
    /// Ends the current animation; the next one may follow.
    /// </summary>
    public void EndLuckyAnimation()
    {
        Container = null;
        Type = AnimationType.NotActive;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Stops the animations while the carousel is hidden.
    /// </summary>
    public void StopLuckyAnimation()
    {
        EndLuckyAnimation();
    }
}
