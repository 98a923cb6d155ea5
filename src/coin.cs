/*
 * Spins the object 2 degrees about its y axis every frame.
 */
using UnityEngine;

public class coin : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {
        transform.Rotate(0, 2, 0);
    }
}
