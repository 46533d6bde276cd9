/*
 * Colours and shows the icon at child 2 when the text in child 0 reads 1, 2 or 3, using yellow,
 * gray and red in that order. Any other text leaves the icon as it was. The check runs only at
 * Start, so text set later is not read.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconLeader : MonoBehaviour
{
    void Start()
    {
        if (transform.GetChild(0).GetComponent<TMPro.TMP_Text>().text == "1")
        {
            transform.GetChild(2).GetComponent<Image>().color = Color.yellow;
            transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (transform.GetChild(0).GetComponent<TMPro.TMP_Text>().text == "2")
        {
            transform.GetChild(2).GetComponent<Image>().color = Color.gray;
            transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (transform.GetChild(0).GetComponent<TMPro.TMP_Text>().text == "3")
        {
            transform.GetChild(2).GetComponent<Image>().color = Color.red;
            transform.GetChild(2).gameObject.SetActive(true);
        }
    }
}
