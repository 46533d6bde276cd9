using UnityEngine;

public class Timer : MonoBehaviour
{
    [SerializeField] float timeLeft = 60;
    [SerializeField] FXManager fxsound;
    public bool timerOn = true;

    // Update is called once per frame
    void Update()
    {
        if (timerOn)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)//acabou o tempo, o GameSystem encerra o jogo
            {
                // Clamped and stopped, so the end sound plays only once.
                timeLeft = 0;
                timerOn = false;
                fxsound.PlayEndTime();
            }
            // Rounded up: 59.2 seconds left shows 60.
            GetComponent<TMPro.TMP_Text>().text = Mathf.CeilToInt(timeLeft).ToString();
        }
    }
}
