/*
 * Has no behaviour; Start and Update are both empty.
 */
using UnityEngine;

public class LoginGoogle : MonoBehaviour
{
    void Start()
    {
    }
   
    void Update()
    {
      
    }
}
