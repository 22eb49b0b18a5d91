/*
 * Fills an NGUI popup list with the known languages and keeps Localization.language, the list
 * selection and a flag icon in sync. Awake fills the list. Start links list changes to the
 * language and subscribes to localization changes, and OnDestroy removes that subscription.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationLanguage : MonoBehaviour
{
    private UIPopupList mList;
    private UISprite langugeIcon;
    private Localization.OnLocalizeNotification onLocalize;

    /// <summary>
    /// The keys are uppercase because SetLanguageIcon upper-cases the current language before the
    /// lookup. A language missing here makes the indexer throw KeyNotFoundException.
    /// </summary>
    private Dictionary<string, string> LanguageIcons = new Dictionary<string, string>()
    {
        {"ENGLISH", "6"},
        {"RUSSIAN", "28"},
        {"SPANISH", "17"},
        {"PORTUGUESE", "33"}
    };

    void Awake()
    {
        mList = GetComponent<UIPopupList>();
        langugeIcon = transform.FindChild("LanguageIcon").GetComponent<UISprite>();
        // Refresh runs in Awake, so the list is filled before Start attaches the change handler.
        Refresh();
    }

    void Start()
    {
        // Set the current Localization.language every time is
        // changed in the UIPopupList.
        EventDelegate.Add(mList.onChange, delegate()
        {
            Localization.language = UIPopupList.current.value;
        });

        SetLanguageIcon();
        // The lambda is kept in a field so that OnDestroy can remove this same delegate instance.
        // A new lambda there would not match, and the handler would stay subscribed.
        Localization.onLocalize += onLocalize = () => {
            SetLanguageIcon();
            mList.value = Localization.language;
        };
    }

    void OnDestroy()
    {
        Localization.onLocalize -= onLocalize;
    }

    private void SetLanguageIcon()
    {
        langugeIcon.spriteName = LanguageIcons[Localization.language.ToUpper()];
       
    }

    public void Refresh()
    {
        string[] languages = Local.GetKnownLanguage();

         // If the component or the language array is null, the list is left unchanged.
         if (mList != null && languages != null)
        {
            mList.Clear();
            for (int i = 0, imax = languages.Length; i < imax; i++)
            {
                mList.items.Add(
                    languages[i]
                );
            }
            mList.value = Localization.language;
        }
    }
}
