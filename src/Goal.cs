/*
 * Writes the round's goal into its text once, zero-padded to four digits; 500 shows as "0500".
 */
using UnityEngine;

public class Goal : MonoBehaviour
{
    void Start()
    {
        GetComponent<TMPro.TextMeshProUGUI>().text = GameSystem.gameSys.GetGoal().ToString("D4");
    }
}
