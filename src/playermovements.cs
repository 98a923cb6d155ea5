using UnityEngine;
using UnityEngine.SceneManagement;

public class playermovements : MonoBehaviour
{

    private CharacterController Controller; //Character controller
    private Vector3 MoveDir;

    public float Speed, JumpSpeed, Gravity; //Setting the Speeds for the ball jump and gravity

    void Start()
    {
        Time.timeScale = 1;

        Controller = gameObject.GetComponent<CharacterController>(); //GetComponent as we have to add the imported Controller in the Player
    }
    void Update()
    {
        // Horizontal speed and the run animation are only reset while grounded, so airborne motion
        // keeps its last direction.
        if (Controller.isGrounded)
        {
            MoveDir = new Vector3(Speed, 0.0f, 0.0f);
            GetComponent<Animation>().CrossFade("Run");
        }


        // Gravity accumulates every frame into MoveDir.y, and grounding resets it to zero.
        MoveDir.y -= Gravity * Time.deltaTime;

        // Move takes a displacement, so velocity is scaled by the frame time.
        Controller.Move(MoveDir * Time.deltaTime);
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.tag == "Ground")
        {

        }



        else if (hit.gameObject.tag == "Obstacle")
        {
            // Obstacles and power pickups hit by the controller are removed from the scene.
            Destroy(hit.gameObject);
        }
        else if (hit.gameObject.tag == "Power")
        {
            Destroy(hit.gameObject);
        }
    }
}
