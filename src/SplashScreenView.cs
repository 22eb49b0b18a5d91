using UnityEngine;
using Assets.Scripts.IOC.Signal;
using System.Collections;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
public class SplashScreenView : View
{
    /// <summary>
    /// Progress label
    /// </summary>
    private UILabel _label;

    /// <summary>
    /// Loading Bar
    /// </summary>
    private UISlider _loadingSlider;

    /// <summary>
    /// Background of Splash Screen View
    /// </summary>
    private static UITexture _bgSplash;
    public static UITexture BgSplash
    {
        get
        {
            return _bgSplash;
        }

        set
        {
            _bgSplash = value;
        }
    }

    /// <summary>
    /// value of progress (from 0 to 1)
    /// </summary>
    private float _progress;

    /// <summary>
    /// Method for Initialization of this view
    /// </summary>
    public void Init()
    {
         _loadingSlider = GetComponentInChildren<UISlider>();
        var progressBar = transform.FindChild("Progress Bar");
        _label = progressBar.FindChild("Label").GetComponent<UILabel>();

        // The background is kept in a static field, so the BgSplash property reaches the texture
        // of the most recently initialised splash view.
        _bgSplash = transform.FindChild("Background").GetComponent<UITexture>();
        // Starts at zero; this file never writes the slider again.
        _loadingSlider.value = 0.0f;
        StartCoroutine(BlinkLoadText());
    }


    internal Signal<bool> ViewSplashScreenIsLoaded = new Signal<bool>();

    /// <summary>
    /// Method for changing Status
    /// </summary>
    /// <param name="status">message</param>
    /// <param name="progress">progress value (from 0 to 1)</param>
    public void ChangeStatus(string status, float progress)
    {
        _progress = progress;
        if (progress >= 1.0f)
        {            
            // Every call with progress at 1 or more starts another fade coroutine; the extra ones
            // only subtract alpha again and dispatch the loaded signal again.
            StartCoroutine(CloseSplash());
        }

        _label.text = status;
    }
    /// <summary>
    /// Method for closing splash screen
    /// </summary>
    private IEnumerator CloseSplash()
    {
        // Fades the background by 0.05 per frame, so a fully opaque background needs about 20
        // frames before the loaded signal fires and the object is deactivated.
        while (_bgSplash.alpha>0)
        {
            
            yield return true;
            _bgSplash.alpha -= 0.05f;
        }
        ViewSplashScreenIsLoaded.Dispatch(true);
        gameObject.SetActive(false);        
    }

    /// <summary>
    /// Effect of blinking text
    /// </summary>
    private IEnumerator BlinkLoadText()
    {
        // The blink loop checks progress only after a full dim-and-brighten cycle, so the label
        // may blink once more after loading reaches 1.
        while (_progress<1.0f )
        {
            // One cycle takes the label alpha from 1 down to 0.5 and back in 0.05 steps, about 10
            // frames each way.
            while (_label.alpha>0.5f)
            {
                
                yield return true;
                _label.alpha -= 0.05f;
            }

            while (_label.alpha<1.0f)
            {
                
                yield return true;
                _label.alpha += 0.05f;
            }
               
            yield return true;
        }        
    }
}
