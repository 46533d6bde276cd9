using UnityEngine;

public class Keyboard : MonoBehaviour
{
    Vector3 position;
    void Start()
    {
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
