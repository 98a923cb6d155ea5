// Stand-in for NGUI's label widget: it holds its text and draws nothing.
using UnityEngine;

public class UILabel : Behaviour
{
    public string text;
}
