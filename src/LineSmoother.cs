using System.Collections.Generic;
using UnityEngine;
 
public class LineSmoother : MonoBehaviour {
 public static Vector3[] SmoothLine(Vector3[] inputPoints, float segmentSize) {
   
	//create the new list for later (this won't work as an array because of the unknown amount of points)
	List<Vector3> pointList = new List<Vector3>();
   
   //animation curves
   AnimationCurve curveX = new AnimationCurve();
   AnimationCurve curveY =  new AnimationCurve();
   AnimationCurve curveZ =  new AnimationCurve();
   // Each axis gets its own curve keyed by point index (time i), so the curves run from 0 to
   // Length-1.
   Keyframe[] keysX = new Keyframe[inputPoints.Length];
   Keyframe[] keysY = new Keyframe[inputPoints.Length];
   Keyframe[] keysZ = new Keyframe[inputPoints.Length];
   for(int i=0; i<inputPoints.Length; i++){    
    keysX[i] = new Keyframe(i, inputPoints[i].x);
    keysY[i] = new Keyframe(i, inputPoints[i].y);
    keysZ[i] = new Keyframe(i, inputPoints[i].z); 
   }
   curveX.keys = keysX;
   curveY.keys = keysY;
   curveZ.keys = keysZ;
    
   //smooth tangents
      for(int i=0; i<inputPoints.Length; i++){    
    curveX.SmoothTangents(i,0.0f);
    curveY.SmoothTangents(i,0.0f);
    curveZ.SmoothTangents(i,0.0f);
   }
   
	// An empty input gives an empty array.
	for (int i = 0; i < inputPoints.Length; i++) {
		//final Vector3 array contains all of the points from the input array, but with curves inbetween
		pointList.Add(inputPoints[i]);
     
  if (i + 1 < inputPoints.Length) {
    float distance = Vector3.Distance(inputPoints[i], inputPoints[i + 1]);
    // Truncated, so inserted points are spaced at least segmentSize apart; 1.0 apart with
    // segmentSize 0.25 gives 4 segments and 3 inserted points. Points closer than twice
    // segmentSize get none.
    int segments = (int)(distance / segmentSize); 
    
    //add points in between the two points
    for(int j = 1; j < segments; j++){
     //find the position between the two points
     //we add i so that it continues the count after each iteration
     //if this wasn't added, the animation curve would be recalculated from 0 to 1 each iteration
     float pos = ((float)j / (float)segments) + i;
      
     //create the new position and add it to the list (j has to be cast as a float or else the result is 0)
     Vector3 newPointPos = new Vector3(curveX.Evaluate(pos), curveY.Evaluate(pos),curveZ.Evaluate(pos));
     pointList.Add(newPointPos);
    }
   }
	}
	return pointList.ToArray();
 }
}
