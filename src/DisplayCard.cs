/*
 * Shows one sprite from the player's deck, chosen by numCard (0 to 3), set once at Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class DisplayCard : MonoBehaviour
{
    [SerializeField] PlayerManager playerManager;
    [SerializeField] Image image;
    [Range(0, 3)] public int numCard;

    void Start()
    {
        image.sprite = playerManager.deckPlayer.imageDeck[numCard];
    }
}
