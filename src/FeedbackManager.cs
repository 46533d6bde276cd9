/*
 * Each frame, sets the sprite on its first child from the game's hit and fail counters. Streak
 * sprites appear at 3, 6, 9 and 12 hits; failure sprites appear for a miss right after a streak
 * and for three misses in a row.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeedbackManager : MonoBehaviour
{
    [SerializeField] Sprite[] feedbacks;
    /// <summary>
    /// Records that a streak of at least three hits was reached, so a first miss right after it
    /// shows feedbacks[0]. Any miss clears it.
    /// </summary>
    bool combo;
    // Update is called once per frame
    void Update()
    {
        if (GameSystem.gameSys.hitCounter >= 3)
        {
            combo = true;
            // Between these milestones, for example at 4 or 5 hits, the sprite from the last
            // milestone stays in place.
            if (GameSystem.gameSys.hitCounter == 3)
            {
                transform.GetChild(0).GetComponent<Image>().sprite = feedbacks[2];
            }
            else if (GameSystem.gameSys.hitCounter == 6)
            {
                transform.GetChild(0).GetComponent<Image>().sprite = feedbacks[3];
            }
            else if (GameSystem.gameSys.hitCounter == 9)
            {
                transform.GetChild(0).GetComponent<Image>().sprite = feedbacks[4];
            }
            else if (GameSystem.gameSys.hitCounter == 12)
            {
                transform.GetChild(0).GetComponent<Image>().sprite = feedbacks[5];
            }
        }
        if (GameSystem.gameSys.failCounter > 0)
        {
            if (combo && GameSystem.gameSys.failCounter == 1)
            {
                transform.GetChild(0).GetComponent<Image>().sprite = feedbacks[0];
            }
            if (GameSystem.gameSys.failCounter >= 3)
            {
                transform.GetChild(0).GetComponent<Image>().sprite = feedbacks[1];
            }
            combo = false;

        }
    }
}
