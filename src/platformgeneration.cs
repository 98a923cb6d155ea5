using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class platformgeneration : MonoBehaviour
{
    private Queue<Transform> platformQueue; //defining queue

    public Transform player, platform, coin; //defining a platform and coin transform

    public Vector3 platformMinGap, platformMaxGap, platformMinScale, platformMaxScale;   //defining platforms ScaleGap
    //This helps in creating random platforms

    public float platformMinY, platformMaxY; //Height limits of the platforms
    public int noofPlatforms, platformMultiplier = 5; //No of platforms and the value for it
    public float speedStartDistance = 10f;

    public float coinStartDistance;

    private Transform platformDeque; //platform dequeue
    private Vector3 platformNxtPos, platformNewScale; //defining next position

    private Vector3 platformNewPosition, coinNewPosition; //for defining positions

    private int noofCoins = 0;
    public int randomvalue;

    void Start() //Start is executed first before the Update function
    {
        Time.timeScale = 1;

        // This pool of platforms is recycled rather than destroyed, so the platform count stays
        // fixed.
        platformQueue = new Queue<Transform>(noofPlatforms);

        for (int i = 0; i < noofPlatforms; i++)
            platformQueue.Enqueue(Instantiate(platform));

        // Generation starts from the template platform's position, and each platform is laid after
        // the previous one.
        platformNxtPos = platform.position;

        for (int i = 0; i < noofPlatforms; i++)
            PlatformGeneration();
    }

    void Update()
    {
        // The oldest platform is recycled once the player is platformMultiplier widths of the
        // template past it; with scale x 2 and multiplier 5, that is ten units.
        if (player.position.x > platformQueue.Peek().position.x + platform.localScale.x * platformMultiplier)
        {
            PlatformGeneration();
        }
    }

    private void PlatformGeneration() //To generate PLatforms
    {


        // Dequeue then enqueue keeps the queue ordered oldest first, which Update relies on
        // through Peek.
        platformDeque = platformQueue.Dequeue(); //Takes the oldest platform for reuse
        platformNewScale = new Vector3(UnityEngine.Random.Range(platformMinScale.x, platformMaxScale.x), platform.localScale.y, platform.localScale.z);

        platformDeque.localScale = platformNewScale;

        platformNewPosition = platformNxtPos;
        platformDeque.position = platformNewPosition;
        platformQueue.Enqueue(platformDeque);

        // Must run before platformNxtPos advances, since coins are placed from
        // platformNewPosition.
        GenerateCoinsandObstacles();

        // The next platform starts after this platform's width plus a random gap, for example 4 +
        // 2 = 6 units further along x.
        platformNxtPos.x += platformNewScale.x + UnityEngine.Random.Range(platformMinGap.x, platformMaxGap.x);
        // The gap's y range is subtracted, so platforms usually step downward.
        platformNxtPos.y -= UnityEngine.Random.Range(platformMinGap.y, platformMaxGap.y);

        // Out-of-range heights are reset inside the band, offset by the gap, instead of clamped to
        // the limit itself.
        if (platformNxtPos.y < platformMinY) //Setting the value for the Y axis
            platformNxtPos.y = platformMinY - platformMinGap.y;
        if (platformNxtPos.y > platformMaxY)
            platformNxtPos.y = platformMaxY - platformMaxGap.y;

    }
    private void GenerateCoinsandObstacles() //To Generate Coins
    {
        // The integer Range excludes its upper bound, so values run from 0 to 5.
        randomvalue = UnityEngine.Random.Range(0, 6);

		if ((randomvalue == 3) || (randomvalue == 5) || (randomvalue == 6) )
		{
	

	        // The maximum coin count is how many coin widths fit on the platform; 6 / 1 gives 6,
	        // and the increment makes the upper bound inclusive.
	        noofCoins = (int)(platformNewScale.x / coin.localScale.x);

	        noofCoins++;

	        noofCoins = UnityEngine.Random.Range(1, noofCoins);

	        if ((noofCoins % 1) == 0)
	        {
	            // Shifts the coin row start left by half the row's width, centred on the
	            // platform's x.
	            coinNewPosition.x = platformNewPosition.x - coin.localScale.x * noofCoins * 0.5f;
	        }
	        else if ((noofCoins % 2) == 1)
	        {
	            coinNewPosition.x = platformNewPosition.x - (coin.localScale.x * 0.5f) - coin.localScale.x * (noofCoins - 1) * 0.5f;
	        }

	        for (int i = 0; i < noofCoins; i++)
	        {
	            var newCoin = Instantiate(coin);

	            // Coins hover 2.2 units above the platform centre height, one coin width apart.
	            newCoin.position = new Vector3(coinNewPosition.x + coin.localScale.x * i, platformNewPosition.y + 2.2f, platformNewPosition.z);

	        }
    }

    }

}
