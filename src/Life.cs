/*
 * Spawns three life icons under canvasLife at Start and removes one each time the game's life
 * count drops to 2, 1 and 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Life : MonoBehaviour
{
    [SerializeField] Image life;
    [SerializeField] Vector3 layer1 = new Vector3(0, 895, 10);
    [SerializeField] Vector3 layer2 = new Vector3(150, 895, 10);
    [SerializeField] Vector3 layer3 = new Vector3(-150, 895, 10);
    [SerializeField] GameObject canvasLife;
    Image l1, l2, l3;
    // Start is called before the first frame update
    void Start()
    {
        // l1 is placed on the left (x -150), l2 in the centre and l3 on the right (x 150), so the
        // icons disappear from right to left.
        l1 = Instantiate(life, layer3, Quaternion.identity);
        l1.transform.SetParent(canvasLife.transform, false);

        l2 = Instantiate(life, layer1, Quaternion.identity);
        l2.transform.SetParent(canvasLife.transform, false);

        l3 = Instantiate(life, layer2, Quaternion.identity);
        l3.transform.SetParent(canvasLife.transform, false);
    }

    // Update is called once per frame
    void Update()
    {
        // Destroyed Unity objects compare equal to null, so each branch destroys its icon once and
        // is then skipped.
        if (GameSystem.gameSys.GetLife() == 2 && l3 != null)
        {
            Destroy(l3.gameObject);
        }
        else if (GameSystem.gameSys.GetLife() == 1 && l2 != null)
        {
            Destroy(l2.gameObject);
        }
        else if (GameSystem.gameSys.GetLife() == 0 && l1 != null)
        {
            Destroy(l1.gameObject);

        }

    }
}
