using UnityEngine;

public class load : MonoBehaviour
{
    public Texture[] myTexture;
    public int count;
    public Renderer rend;
    // Use this for initialization
    void Start()
    {
        // Falls back to the Inspector value of count when "mytex" is unset. The result must be a
        // valid index into myTexture.
        count = PlayerPrefs.GetInt("mytex", count);
       
            rend.material.mainTexture = myTexture[count];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
