/*
 * Downloads two images with WWW coroutines and shows them in two RawImages. Both coroutines start
 * together, and loadingImage fetches url and then url1, so image1 is set twice, by whichever
 * download finishes last.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class JsonExample1 : MonoBehaviour
{
    public RawImage image;
    public RawImage image1;
    public string url = "http://cdn.example//moreapps//downringthink.png";
    public string url1 = "http://cdn.example//moreapps//downxrayps.png";

    public void Start()
    {
        StartCoroutine(loadingImage());
        StartCoroutine(loadingImage1());
    }

    public IEnumerator loadingImage()
    {
        WWW w = new WWW(url);
        // Yielding the WWW suspends the coroutine until the download completes.
        yield return w;
        image.texture = w.texture;

        WWW w1 = new WWW(url1);
        yield return w1;
        image1.texture = w1.texture;
    }

    public IEnumerator loadingImage1()
    {
        WWW w1 = new WWW(url1);
        yield return w1;
        image1.texture = w1.texture;
    }
}
