/*
 * Holds a label's text as a plain string field.
 */
using UnityEngine;

public class MLabel : MonoBehaviour
{
    public string text;
}
