/*
 * Moves the object right by speed units per frame and wraps it from past x 8 back to x -12.
 */
using UnityEngine;

public class cloudMove : MonoBehaviour
{
    public float speed;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;
        pos.x = pos.x + speed;
        if (pos.x > 8)
        {
            pos.x = -12.0f;
        }
        transform.position = pos;
    }
}
