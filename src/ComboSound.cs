/*
 * Steps through an ordered list of point sounds, one index per call, and stays on the last clip
 * once it gets there; any counted failure sends it back to the first clip.
 */
using UnityEngine;

public class ComboSound : MonoBehaviour
{
    /// <summary>
    /// Starting at -1 makes the first call return clips[0]; with three clips, calls return indices
    /// 0, 1, 2, 2.
    /// </summary>
    int countPoint = -1;
    [SerializeField] AudioClip[] clips;
    public AudioClip GetClip()
    {
        if(countPoint < clips.Length-1)
        {
            countPoint++;
        }
        if (GameSystem.gameSys.failCounter > 0)
        {
            countPoint = 0;
        }
        return clips[countPoint];
    }
}
