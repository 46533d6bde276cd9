/*
 * Stores its starting position at Start so ResetPosition can move it back there; a call before
 * Start moves it to the zero vector.
 */
using UnityEngine;

public class Keyboard : MonoBehaviour
{
    Vector3 position;
    void Start()
    {
        position = transform.position;
    }
    void Update()
    {
    }
    public void ResetPosition()
    {
        print("Reset");
        transform.position = position;

    }
}
