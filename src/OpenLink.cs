/*
 * Opens a fixed web address through Application.OpenURL when OpenChannel is called.
 */
using UnityEngine;

public class OpenLink : MonoBehaviour
{
    public void OpenChannel()
    {
        Application.OpenURL("https://community.example/channel");
    }
}
