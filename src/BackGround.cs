/*
 * Recycles a fixed pool of ground pieces laid end to end along x. Start clones the template
 * noOfUGs times and places them from the template's position. Update moves the front piece to the
 * end once the player passes its right edge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackGround : MonoBehaviour
{
    public Transform underGround;
    public Transform player;

    public int noOfUGs;

    Vector3 ugNxtPos;
    Queue<Transform> underGroundQueue;

    // Start is called before the first frame update
    void Start()
    {        
        underGroundQueue = new Queue<Transform>(noOfUGs);

        for (int i = 0; i < noOfUGs; i++)
            underGroundQueue.Enqueue(Instantiate(underGround));

        ugNxtPos = underGround.position;

        for (int i = 0; i < noOfUGs; i++)
            UG_Generation();
    }

    // Update is called once per frame
    void Update()
    {
        // If noOfUGs is 0, Peek on the empty queue throws.
        if (player.position.x > underGroundQueue.Peek().position.x + underGroundQueue.Peek().localScale.x)
        {
            UG_Generation();
        }
    }

    void UG_Generation()
    {
        Transform _ug = underGroundQueue.Dequeue();
        _ug.position = ugNxtPos;
        underGroundQueue.Enqueue(_ug);
        // For example, a piece of x scale 10 placed at 0 puts the next one at 10.
        ugNxtPos.x += _ug.localScale.x;        
    }
}
