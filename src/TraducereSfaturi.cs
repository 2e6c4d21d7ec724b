/*
 * Shows a localized string on a MadText label: it applies the current language at Start, follows
 * later language changes, and unsubscribes on destroy.
 */
using UnityEngine;

using SmartLocalization;
using MadLevelManager;

public class TraducereSfaturi : MonoBehaviour
{
    public string key;
    private MadText label;

    void Start()
    {
        label = GetComponent<MadText>();

        LanguageManager lm = SmartLocalization.LanguageManager.Instance;

        lm.OnChangeLanguage += OnLanguageChanged;

        OnLanguageChanged(lm);
    }

    void OnDestroy()
    {
        if (LanguageManager.HasInstance)
        {
            SmartLocalization.LanguageManager.Instance.OnChangeLanguage -= OnLanguageChanged;
        }
    }

    void OnLanguageChanged(LanguageManager lm)
    {
        // A key missing from the current language leaves the label text as it was.
        if (!lm.HasKey(key))
        {
            return;
        }

        // Turns literal backslash-n sequences in the stored text into real line breaks.
        label.text = lm.GetTextValue(key).Replace("\\n", System.Environment.NewLine);
    }
}
