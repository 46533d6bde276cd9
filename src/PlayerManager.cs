/*
 * Keeps one PlayerManager across scene loads: Awake destroys the object of any later copy and
 * keeps the first, reachable through instance, with DontDestroyOnLoad. It holds best scores, coins
 * and the chosen deck. SalvaDadosJogador sends one key/value pair to the logged-in player's
 * PlayFab user data, logging either success or the error report.
 */
using PlayFab;
using PlayFab.ClientModels;
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public int bestScoreClassic;
    public int bestScoreInfinity;
    public int playerCoins;
    public Deck deckPlayer;
    int lastCoins;

    public static PlayerManager instance { get; private set; }
    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public double GetPlayerCoins()
    {
        return playerCoins;
    }

    //moedas ganhas na última partida, o GameOver já soma em playerCoins
    public void SetCoin(int coins)
    {
        lastCoins = coins;
    }

    //salva o par chave/valor nos dados do jogador logado no PlayFab
    public void SalvaDadosJogador(string key, string value)
    {
        PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest()
        {
            Data = new Dictionary<string, string> { { key, value } }
        }, OnDataSend, OnError);
    }

    void OnDataSend(UpdateUserDataResult result)
    {
        Debug.Log("Dados salvos!");
    }

    void OnError(PlayFabError error)
    {
        Debug.Log(error.GenerateErrorReport());
    }
}
