/*
 * Holds the inspector-set list of decks, each a name plus an array of card sprites, and returns a
 * deck's name or one of its first four sprites by index.
 */
using System;
using UnityEngine;
[Serializable]
public struct Deck
{
    public string nameDeck;
    public Sprite[] imageDeck;

    public void DeckInstantiation(string name, Sprite[] covers)
    {
        nameDeck = name;
        imageDeck = covers;
    }

}
public class Decks : MonoBehaviour
{
    public Deck[] decks;

    public int GetNumDecks()
    {
        return decks.Length;
    }
    public string GetNameDeck(int numDeck)
    {
        return decks[numDeck].nameDeck;
    }
    /// <summary>
    /// Each card getter indexes directly, so numDeck must be below GetNumDecks() and the deck must
    /// hold enough sprites. Otherwise an IndexOutOfRangeException is thrown.
    /// </summary>
    public Sprite GetFirstCard(int numDeck)
    {
        return decks[numDeck].imageDeck[0];
    }
    public Sprite GetSecondCard(int numDeck)
    {
        return decks[numDeck].imageDeck[1];
    }
    public Sprite GetThirdCard(int numDeck)
    {
        return decks[numDeck].imageDeck[2];
    }
    public Sprite GetFourthCard(int numDeck)
    {
        return decks[numDeck].imageDeck[3];
    }
}
