/*
 * Reads and writes the alpha of the SpriteRenderer on the same object, writing the whole colour
 * back with only alpha changed.
 */
using UnityEngine;

public class MSprite : MonoBehaviour
{
    public float alpha
    {
        get { return GetComponent<SpriteRenderer>().color.a; }
        set
        {
            Color color = GetComponent<SpriteRenderer>().color;
            color.a = value;
            GetComponent<SpriteRenderer>().color = color;
        }
    }
}
