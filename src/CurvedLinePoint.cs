/*
 * Draws a sphere gizmo at this point and, while the point is selected in the editor, calls Update
 * on a CurvedLineRenderer found on its parent.
 */
using UnityEngine;
 
public class CurvedLinePoint : MonoBehaviour {
 [HideInInspector]
 public bool showGizmo = true;

 [HideInInspector]
 public float gizmoSize = 0.1f;

 [HideInInspector]
 public Color gizmoColor = new Color(1, 0, 0, 0.5f);

 void OnDrawGizmos() {
  if(showGizmo) {
   Gizmos.color = gizmoColor;
   Gizmos.DrawSphere(transform.position, gizmoSize);
  }
 }
 
 void OnDrawGizmosSelected() {
  CurvedLineRenderer curvedLineRenderer = transform.parent.GetComponent<CurvedLineRenderer>();
  // Nothing is refreshed when the parent has no such renderer.
  if(curvedLineRenderer != null) {
   curvedLineRenderer.Update();
  }
 } 
}
