/*
 * A timer steps mColor through 0 to 4 every timee seconds, and Update, while reatable is set,
 * blends startColor toward the current endColor into the material's main colour.
 */
using UnityEngine;

public class ColourManager1 : MonoBehaviour
{
    public float timee;
    public Color startColor;
    public Color[] endColor;
    public bool reatable;


    private float startTime;
    public Material roadMaterial;

     public int mColor;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
                InvokeRepeating("changeColor", 1.0f, timee);

    }

    // Update is called once per frame
       private void Update()
    {

        if(reatable)
        {
            
        // Lerp clamps its factor to 0..1, so a timee of 2 gives endColor[mColor] exactly.
        roadMaterial.color = Color.Lerp( startColor, endColor[mColor], timee );
        }
    }


     void changeColor()
    {
       

        mColor++;
        if (mColor > 4)
        {
                    mColor = 0;

        }

        RenderSettings.fog = true;


    }

}
