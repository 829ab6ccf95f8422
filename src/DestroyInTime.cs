/*
 * Removes this projectile after destroyTime seconds or when it strikes a ship or the board, and
 * destroys any Player2Prefab(Clone) it hits.
 */
using UnityEngine;

public class DestroyInTime : MonoBehaviour
{
    [SerializeField] private float destroyTime = 2f;
    void Start()
    {
        Destroy(gameObject, destroyTime);
    }

    void OnCollisionEnter2D(Collision2D collision) 
    {
        // Names must match exactly, including the (Clone) suffix.
        if(collision.gameObject.name == "Player1Prefab" || collision.gameObject.name == "Player2Prefab(Clone)"|| collision.gameObject.name == "GameBoard") 
        {
            Destroy(gameObject);
        }
        if (collision.gameObject.name == "Player2Prefab(Clone)") 
        {
            Destroy(collision.gameObject);
        }
    }

    
}
