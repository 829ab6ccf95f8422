using UnityEngine;

/// <summary>
/// This component holds no behaviour. It only marks the prefab.
/// </summary>
public class Player1Prefab : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {   
    }
   
}
