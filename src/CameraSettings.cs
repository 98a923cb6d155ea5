using UnityEngine;

public class CameraSettings : MonoBehaviour
{

    public Transform player;
    public float distance;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves at most 1.5 units per frame toward a point distance behind the player, keeping y
        // and z.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(player.position.x - distance, transform.position.y, transform.position.z), 1.5f);
    }
}
