/*
 * Rewrites the player's coin total every frame, truncated to an int and zero-padded to three
 * digits.
 */
using UnityEngine;

public class CoinStore : MonoBehaviour
{
    void Update()
    {
        int auxCoins = (int)PlayerManager.instance.GetPlayerCoins();
        GetComponent<TMPro.TMP_Text>().text = auxCoins.ToString("D3");
    }
}
