/*
 * Plays the game's sound effects through separate AudioSources, so different effects can sound at
 * the same time. PlayPoint first asks the ComboSound on the point source's object for the next
 * clip.
 */
using UnityEngine;

public class FXManager : MonoBehaviour
{
    public AudioSource FXpoint, FXendTime, FXclick, FXfail, FXslide;
   
    public void PlayPoint()
    {
        FXpoint.clip = FXpoint.gameObject.GetComponent<ComboSound>().GetClip();
        FXpoint.Play();
    }
    public void PlayEndTime()
    {
        FXendTime.Play();
    }
    public void PlayClick()
    {
        FXclick.Play();
    }
    public void PlayFail()
    {
        FXfail.Play();
    }
    public void PlaySlide()
    {
        FXslide.Play();
    }
}
