/*
 * Runs one round of the stacking game. It keeps four boxes on fixed layer positions, counts
 * points, hits, misses and lives, and ends the round when the Timer stops (typeLevel 0, classic)
 * or when lives reach zero (typeLevel 1, infinity). Other scripts reach it through the static
 * gameSys and call Goal, Fail, Slide and DestroyJoker or read its counters. On game over it
 * records the best score in PlayerManager and saves that score and the coins to the cloud when a
 * player ID is known. It also posts the score as a ranking statistic and shows the summary panel.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using System.Collections.Generic;
using TMPro;
using UnityEngine.SceneManagement;
using System.Collections;


public class GameSystem : MonoBehaviour
{

    /// <summary>
    /// The four slots stack upward from layer1 (y -130) to layer4 (y -100). New boxes enter at
    /// layer4, and UpdateBoxes shifts each box down one slot.
    /// </summary>
    [SerializeField] Vector3 layer1 = new Vector3(5, -130.0f, 300);
    [SerializeField] Vector3 layer2 = new Vector3(5, -120.0f, 250);
    [SerializeField] Vector3 layer3 = new Vector3(5, -110.0f, 200);
    [SerializeField] Vector3 layer4 = new Vector3(5, -100.0f, 150);
    [SerializeField] Box[] boxes;
    [SerializeField] FXManager FXsound;
    [SerializeField] GameObject feedback, content;
    [SerializeField] Timer timer;
    [SerializeField] int point, goal, coins;
    /// <summary>
    /// The chance for each new box to be the joker prefab at boxes[4]; at 0.05 that is about one
    /// box in twenty.
    /// </summary>
    [SerializeField] float probabilityJoker = 0.05f;
    [SerializeField] int life = 3;
    /// <summary>
    /// 0 selects classic and 1 selects infinity; the default 999 matches neither, so Update never
    /// ends the round unless the inspector sets a mode.
    /// </summary>
    [SerializeField] int typeLevel = 999;
    /// <summary>
    /// hitCounter and failCounter are public so FeedbackManager and ComboSound can read them; Goal
    /// and Fail each reset the other one.
    /// </summary>
    public int hitCounter = 0;
    public int failCounter = 0;
    public bool isOver = false;
    [SerializeField] GameObject resume;
    /// <summary>
    /// b1 is the bottom box and b4 the top one; Start and UpdateBoxes turn off isKinematic only on
    /// b1.
    /// </summary>
    Box b1, b2, b3, b4;
    public static GameSystem gameSys;
    private void Awake()
    {
        // Each new instance overwrites the static reference, so gameSys points to the most
        // recently awakened GameSystem.
        gameSys = this;
    }

    private void Start()
    {
        isOver = false;
        resume.SetActive(false);//Oculta o menu pause
        // Random.Range with int bounds excludes the upper bound, so the starting boxes come only
        // from boxes[0..3] and never the joker.
        b1 = Instantiate(boxes[Random.Range(0, 4)], layer1, Quaternion.identity);
        b1.GetComponent<Rigidbody>().isKinematic = false;
        b2 = Instantiate(boxes[Random.Range(0, 4)], layer2, Quaternion.identity);
        b3 = Instantiate(boxes[Random.Range(0, 4)], layer3, Quaternion.identity);
        b4 = Instantiate(boxes[Random.Range(0, 4)], layer4, Quaternion.identity);

    }
    private void Update()
    {
        //Fim de jogo dependendo do tipo de fase encerra, para modo classico o tempo acabar
        if (typeLevel == 0)
        {
            // isOver makes the game-over work run once; without it, the save and the ranking post
            // would repeat every frame after the timer stops.
            if (isOver == false)//se não for fim do jogo
            {
                //se o timer chegar no fim chama o game over
                if (timer.timerOn == false)
                {
                    GameOver();
                    //anota a melhor pontuação
                    if (point > PlayerManager.instance.bestScoreClassic)
                    {
                        PlayerManager.instance.bestScoreClassic = point;
                    }
                    //Salva os dados na nuvem
                    if (Login.PFL != null)
                    {
                        if (Login.PFL.GetPlayerID() != null)
                        {
                            PlayerManager.instance.SalvaDadosJogador("BestScoreClassic", PlayerManager.instance.bestScoreClassic.ToString());
                            PlayerManager.instance.SalvaDadosJogador("PlayerCoins", PlayerManager.instance.playerCoins.ToString());
                        }
                    }
                    SaveRanking("Classic", point);
                }
            }
        }
        else if (typeLevel == 1) //modo infinito, depende das vidas
        {

            // isOver is checked first, so losing more lives after game over does not repeat the
            // save.
            if (isOver == false && life <= 0)
            {
                GameOver();
                //anota a melhor pontuação
                if (point > PlayerManager.instance.bestScoreInfinity)
                {
                    PlayerManager.instance.bestScoreInfinity = point;
                }
                if (Login.PFL != null)
                {
                    if (Login.PFL.GetPlayerID() != null)
                    {
                        PlayerManager.instance.SalvaDadosJogador("BestScoreInfinity", PlayerManager.instance.bestScoreInfinity.ToString());
                        PlayerManager.instance.SalvaDadosJogador("PlayerCoins", PlayerManager.instance.playerCoins.ToString());
                    }
                }
                SaveRanking("Infinity", point);

            }
        }
    }

    /// <summary>
    /// Marks the round over, makes the bottom box kinematic, and shows the summary, which computes
    /// the coins; then it adds those coins to the player's total.
    /// </summary>
    private void GameOver()
    {
        print("ACABOU");
        isOver = true;
        b1.GetComponent<Rigidbody>().isKinematic = true;
        // This must come before the addition because SetCoin computes coins from the final points;
        // for example, 252 points give (int)(252*1.7) = 428 coins.
        OpenResume();
        PlayerManager.instance.playerCoins += coins;

    }
    /// <summary>
    /// Shifts the stack down one slot: b2 becomes b1, b3 becomes b2, b4 becomes b3, and a new box
    /// spawns at layer4. The old b1 reference is dropped here; DestroyJoker destroys that object
    /// before calling this.
    /// </summary>
    public void UpdateBoxes()
    {

        b1 = b2;
        b1.Move(layer1);
        // A joker that reaches the bottom stays kinematic.
        if (b1.GetStatus() != Status.Type.JokerDoubleTip)
        {
            b1.GetComponent<Rigidbody>().isKinematic = false;
        }
        b2 = b3;
        b2.Move(layer2);
        b3 = b4;
        b3.Move(layer3);
        // Random.Range(float, float) includes both ends, so a roll at or below probabilityJoker
        // spawns the joker.
        if (Random.Range(0f, 1f) <= probabilityJoker)
        {
            b4 = Instantiate(boxes[4], layer4, Quaternion.identity);
        }
        else
        {
            b4 = Instantiate(boxes[Random.Range(0, 4)], layer4, Quaternion.identity);
        }
    }

    /// <summary>
    /// Posts one statistic, named after the mode, that holds the round's score; success and failure
    /// are only logged.
    /// </summary>
    public void SaveRanking(string nameRanking, int value)
    {
        var request = new UpdatePlayerStatisticsRequest();
        request.Statistics = new List<StatisticUpdate> {
          new StatisticUpdate{
           StatisticName= nameRanking,
           Value=value
         }
        };
        PlayFabClientAPI.UpdatePlayerStatistics(request, OnSetStatsSuccess, OnPlayFabError);
    }
    void OnSetStatsSuccess(UpdatePlayerStatisticsResult obj)
    {
        print("Save Ranking Success!");
    }
    void OnPlayFabError(PlayFabError obj)
    {
        print("Save Ranking Failed!" + obj.ErrorMessage);
    }

    /// <summary>
    /// Requests the top 20 entries from rank 0; onLeaderboard writes them into the children of
    /// content.
    /// </summary>
    public void GetLeaderboard(string nameRanking)
    {
        PlayFabClientAPI.GetLeaderboard(new GetLeaderboardRequest
        {
            StatisticName = nameRanking,
            StartPosition = 0,
            MaxResultsCount = 20
        }, onLeaderboard, onError);
    }
    void onLeaderboard(GetLeaderboardResult result)
    {
        var count = result.Leaderboard.Count;
        // The cap matches the 20 rows requested. content needs at least count children, each with
        // name text at child 1 and score text at child 3.
        if (count > 20)
        {
            count = 20;
        }
        for (int i = 0; i < count; i++)
        {
            var player = result.Leaderboard[i];

            //preenche o nome no ranking
            if (player.DisplayName != null)
            {
                content.transform.GetChild(i).GetChild(1).GetComponent<TMP_Text>().text = player.DisplayName;
            }
            else // se o jogador não tiver displayname coloca o playfabid no lugar
            {
                content.transform.GetChild(i).GetChild(1).GetComponent<TMP_Text>().text = player.PlayFabId;
            }

            //preenche o score no ranking
            content.transform.GetChild(i).GetChild(3).GetComponent<TMP_Text>().text = player.StatValue.ToString();
        }
    }
    void onError(PlayFabError obj)
    {
        print("Get Ranking Failed!");
    }
    /// <summary>
    /// Removes a joker from the scene and refills the stack; JokerDoubleTip calls this on a double
    /// click.
    /// </summary>
    public void DestroyJoker(GameObject joker)
    {
        Destroy(joker);
        UpdateBoxes();
    }
    public int GetTypeLevel()
    {
        return typeLevel;
    }

    public Vector3 GetLayer1()
    {
        return layer1;
    }

    public void Goal()
    {
        // The sound plays before failCounter is reset, so ComboSound still sees the miss and
        // restarts its sequence on the first hit after a fail.
        FXsound.PlayPoint();//som de ponto
        // Example: five completed lines give 210 points.
        point += 42; //aumenta 42 de pontuação para cada linha completada
        hitCounter++;//contador de acertos no ritmo
        failCounter = 0;//erro zerado por que acertou
        // The feedback panel appears from the third hit in a row onward.
        if (hitCounter >= 3)
        {
            feedback.SetActive(true);
        }
    }
    public int GetPoint()
    {
        return point;
    }

    public void SetCoin()
    {
        // Coins are 1.7 per point, truncated; for example, 42 points give 71 coins.
        coins = (int)(point * 1.7f);
        // GameObject.Find searches by name, so an active object named PlayerManager must exist.
        GameObject.Find("PlayerManager").GetComponent<PlayerManager>().SetCoin(coins);
    }
    public double GetCoin()
    {
        return coins;
    }
    /// <summary>
    /// A miss costs one life, ends the hit streak, adds to the miss count, and starts the timed
    /// hiding of the feedback panel.
    /// </summary>
    public void Fail()
    {
        FXsound.PlayFail();//som de quando acerta na caixinha errada
        life--;//perde uma vida
        hitCounter = 0;//acertos zerados
        failCounter++; //contador de erros
        if (failCounter > 0)
        {
            StartCoroutine(time2secfail());
        }
    }
    public void Slide()
    {
        FXsound.PlaySlide();
    }
    /// <summary>
    /// Hides the feedback after 2 seconds. If failCounter is 3 at that moment, it shows the
    /// feedback for 2 more seconds before hiding it again.
    /// </summary>
    IEnumerator time2secfail()
    {
        yield return new WaitForSeconds(2);
        feedback.SetActive(false);
        if (failCounter == 3)
        {
            feedback.SetActive(true);
            yield return new WaitForSeconds(2);
            feedback.SetActive(false);
        }
    }
    public int GetLife()
    {
        return life;
    }
    public int GetGoal()
    {
        return goal;
    }

    void OpenResume()
    {
        // The coins are computed before the panel opens, so the panel can show the final amount.
        SetCoin();//envia o valor das moedas


        resume.SetActive(true);
    }

    public void StartScene(string nameScene)
    {
        SceneManager.LoadScene(nameScene);
    }
}
