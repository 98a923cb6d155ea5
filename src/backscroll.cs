using UnityEngine;

public class backscroll : MonoBehaviour
{
    public Renderer rend;
    public float speed = .5f;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Offset grows with elapsed time; at speed 0.5 the texture shifts half a repeat per
        // second.
        Vector2 offset = new Vector2(Time.time * speed, 0);
        rend.material.mainTextureOffset = offset;

    }
}
