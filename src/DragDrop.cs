/*
 * Turns a press, move and release into a swipe of a box, acting only while the box's Rigidbody is
 * not kinematic. The box follows the pointer's offset from the press point, added to the rest
 * position saved at Start or by UpdatePosition. On release, a drag shorter than minDistance snaps
 * back, and a longer one takes its direction from the larger axis. That direction is compared with
 * the Box status to report Slide plus Goal or Fail to GameSystem.gameSys, and then the box is
 * destroyed and UpdateBoxes runs.
 */
using UnityEngine;

public class DragDrop : MonoBehaviour
{
    [SerializeField] float minDistance = 50;
    Vector3 restPosition, startMouse;
    bool dragging;

    void Start()
    {
        UpdatePosition();
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Rigidbody>().isKinematic)//só a caixa da frente é arrastada
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            dragging = true;
            startMouse = Input.mousePosition;
        }
        if (!dragging)
        {
            return;
        }
        Vector3 drag = Input.mousePosition - startMouse;
        transform.position = restPosition + drag;//segue o ponteiro
        if (Input.GetMouseButtonUp(0))
        {
            dragging = false;
            if (drag.magnitude < minDistance)//arrasto curto, volta para o lugar
            {
                transform.position = restPosition;
                return;
            }
            Status.Type direction;
            // A tie goes to the vertical axis: a drag of (60, 60) counts as Up, while (-60, 0)
            // counts as Left.
            if (Mathf.Abs(drag.x) > Mathf.Abs(drag.y))
            {
                direction = drag.x > 0 ? Status.Type.Right : Status.Type.Left;
            }
            else
            {
                direction = drag.y > 0 ? Status.Type.Up : Status.Type.Down;
            }
            GameSystem.gameSys.Slide();
            if (direction == GetComponent<Box>().GetStatus())
            {
                GameSystem.gameSys.Goal();
            }
            else
            {
                GameSystem.gameSys.Fail();
            }
            Destroy(gameObject);
            GameSystem.gameSys.UpdateBoxes();
        }
    }

    //guarda a posição atual como lugar de descanso
    public void UpdatePosition()
    {
        restPosition = transform.position;
    }
}
