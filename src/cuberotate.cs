/*
 * Spins the object 6 degrees about its x axis every frame.
 */
using UnityEngine;

public class cuberotate : MonoBehaviour
{
    public float speed;
    void Start()
    {

    }
    void Update()
    {
        transform.Rotate(6, 0, 0);
    }
}
