/*
 * Adds a click sound to the Button on the same object; the listener is attached in Start, so
 * fxsound must be set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour
{
    Button btn;
    [SerializeField] FXManager fxsound;
    void Start()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(PlayClick);
    }

    void PlayClick()
    {
        fxsound.PlayClick();
    }
}
