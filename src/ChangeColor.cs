using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A class containing various methods for changing the colors and/or sprites of a UI
/// game object
/// </summary>
public class ChangeColor : MonoBehaviour
{
    public bool active;
    public Color inActiveColor;
    public Color activeColor;
    // danish
    public Sprite danishBlueOn;      // on-button with blue color
    public Sprite danishWhiteOff;    // off-button with white color
    // english
    public Sprite englishBlueOn;     // on-button with blue color
    public Sprite englishWhiteOff;   // off-button with white color

    // For button sprite change on language button when selected
    public Sprite danishWhiteOn;      // on-button with white color
    public Sprite danishBlueOff;      // off_button with blue color
    public Sprite englishWhiteOn;     // on-button with white color
    public Sprite englishBlueOff;     // off_button with blue color

    // For making sure that when the UI elements are toggled, the other toggle, with which they are connected,
    // attains the same color.
    public GameObject otherButton;

    /// <summary>
    /// Sets active to true, and sets the color of the attached to a UI element's
    /// Image component to activeColor
    /// </summary>
    public void SetActive()
    {
        // Requires an Image on this object; GetComponent is called again on every change.
        GetComponent<Image>().color = activeColor;
        active = true;
    }

    /// <summary>
    /// Sets active to false, and sets the color of the attached to a UI element's
    /// Image component to inActiveColor
    /// </summary>
    public void SetInActive()
    {
        GetComponent<Image>().color = inActiveColor;
        active = false;
    }

    /// <summary>
    /// Changes the color between active and inactive depending on the boolean 
    /// value of active (true/false)
    /// </summary>
    public void ToggleColor()
    {
        // Flips between the two colors, so the active field must match the shown color before the
        // first toggle.
        if (active)
        {
            SetInActive();
        }
        else
        {
            SetActive();
        }
    }

    /// <summary>
    /// Changes the toggle sprite between off and on depending on the boolean
    /// value of cameraShake (true/false)
    /// </summary>
    public void ToggleCamShakeOnButton()
    {
        // The on-button shows blue while camera shake is on and white while it is off, in the
        // current language.
        if (PermanentDataContainer.instance.cameraShake)
        {
            if (PermanentDataContainer.instance.english)
            {
                GetComponent<Image>().sprite = englishBlueOn;
            }
            else
            {
                GetComponent<Image>().sprite = danishBlueOn;
            }
        }
        else if (PermanentDataContainer.instance.english)
        {
            GetComponent<Image>().sprite = englishWhiteOn;
        }
        else
        {
            GetComponent<Image>().sprite = danishWhiteOn;
        }

    }

    /// <summary>
    /// Changes the toggle sprite between off and on depending on the boolean
    /// value of cameraShake (true/false)
    /// </summary>
    public void ToggleCamShakeOffButton()
    {
        // The off-button mirrors the on-button: white while shake is on and blue while it is off,
        // so the two toggles always show opposite states.
        if (PermanentDataContainer.instance.cameraShake)
        {
            if (PermanentDataContainer.instance.english)
            {
                GetComponent<Image>().sprite = englishWhiteOff;
            }
            else
            {
                GetComponent<Image>().sprite = danishWhiteOff;
            }
        }
        else if (PermanentDataContainer.instance.english)
        {
            GetComponent<Image>().sprite = englishBlueOff;
        }
        else
        {
            GetComponent<Image>().sprite = danishBlueOff;
        }
    }

    /// <summary>
    /// Called within SetLanguage() on CreditsAndSettingsMenu.cs game objects to ensure
    /// correct sprites and colors after language change
    /// </summary>
    public void OnButtonCorrectForLanguageChange()
    {
        // Same sprite choice as ToggleCamShakeOnButton, with language tested first; both must stay
        // in step or the button changes look after a language switch.
        if (PermanentDataContainer.instance.english)
        {
            if (PermanentDataContainer.instance.cameraShake)
            {
                GetComponent<Image>().sprite = englishBlueOn;
            }
            else
            {
                GetComponent<Image>().sprite = englishWhiteOn;
            }
        }
        else
        {
            if (PermanentDataContainer.instance.cameraShake)
            {
                GetComponent<Image>().sprite = danishBlueOn;
            }
            else
            {
                GetComponent<Image>().sprite = danishWhiteOn;
            }
        }
    }

        /// <summary>
        /// Called within SetLanguage() on CreditsAndSettingsMenu.cs toggle game objects to ensure
        /// correct sprites and colors after language change
        /// </summary>
        public void OffButtonCorrectForLanguageChange()
    {
        // Same sprite choice as ToggleCamShakeOffButton, with language tested first; keep the two
        // mappings identical.
        if (PermanentDataContainer.instance.english)
        {
            if (PermanentDataContainer.instance.cameraShake)
            {
                GetComponent<Image>().sprite = englishWhiteOff;
            }
            else
            {
                GetComponent<Image>().sprite = englishBlueOff;
            }
        }
        else
        {
            if (PermanentDataContainer.instance.cameraShake)
            {
                GetComponent<Image>().sprite = danishWhiteOff;
            }
            else
            {
                GetComponent<Image>().sprite = danishBlueOff;
            }
        }
    }
}
