/*
 * A piece of the stack that reports its fixed status type and can be placed on a layer position.
 * After placement it tells its DragDrop component to refresh its position; IsCombine always
 * returns false.
 */
using UnityEngine;

public class Box : MonoBehaviour
{
    [SerializeField] Status.Type status;

    public Status.Type GetStatus()
    {
        return status;
    }
    public bool IsCombine()
    {
        return false;
    }
    public void Move(Vector3 destination)
    {
        transform.position = Vector3.Lerp(transform.position, destination, 100f * Time.deltaTime);//Lerp Move a posição do personagem de forma lenta
        // This assignment leaves the box exactly at the destination when Move returns.
        transform.position = destination;
        GetComponent<DragDrop>().UpdatePosition();
    }
}
