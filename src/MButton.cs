/*
 * Passes a mouse release on the object to the delegate set in onClick, with the button itself.
 */
using System;
using UnityEngine;

public class MButton : MonoBehaviour
{
    public Action<MButton> onClick;

    private void OnMouseUpAsButton()
    {
        onClick(this);
    }
}
