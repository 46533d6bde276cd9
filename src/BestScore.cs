/*
 * Shows the stored best score for the current mode, classic when the level type is 0 and infinity
 * otherwise, zero-padded to three digits (7 becomes "007").
 */
using UnityEngine;

public class BestScore : MonoBehaviour
{
    private void Start()
    {
        if (GameSystem.gameSys.GetTypeLevel() == 0)
        {
            GetComponent<TMPro.TextMeshProUGUI>().text = PlayerManager.instance.bestScoreClassic.ToString("D3");
        }
        else
        {
            GetComponent<TMPro.TextMeshProUGUI>().text = PlayerManager.instance.bestScoreInfinity.ToString("D3");
        }
    }
}
