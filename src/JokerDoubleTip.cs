using UnityEngine;

public class JokerDoubleTip : MonoBehaviour
{
    public float doubleClickTimeThreshold = 0.2f; // Tempo máximo entre cliques para considerar como duplo

    private float lastClickTime;
    Vector3 layer1;
    void Start()
    {
        layer1 = GameSystem.gameSys.GetLayer1();//recebe o valor do layer1 do GameManager
        // Kinematic stops the joker from falling, so it can stay at layer1 until it is removed.
        GetComponent<Rigidbody>().isKinematic = true;//Desativa a gravidade do collider fazendo flutuar
    }

    void Update()
    {
        // Exact equality works because Box.Move assigns layer1 directly rather than leaving the
        // box near it.
        if(transform.position == layer1)//se a peça chegar no layer1(embaixo)
        {
            if ((Input.GetMouseButtonDown(0)&& !GameSystem.gameSys.isOver ))//detecta quando o jogador clickou e o jogo nao terminou
            {
                // Verifica se o tempo desde o último clique é menor que o limite para considerar como duplo
                if (Time.time - lastClickTime < doubleClickTimeThreshold)
                {
                    Debug.Log("Duplo clique detectado!");
                    GameSystem.gameSys.DestroyJoker(gameObject);//avisa o gamemanager para remover a peça
                }

                lastClickTime = Time.time; // Atualiza o tempo do último clique
            }
        }
        
    }
}
