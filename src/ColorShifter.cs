/*
 * Pickup that, on contact with the Player layer, has MovePlayer choose a new random color and then
 * destroys itself.
 */
using UnityEngine;

public class ColorShifter : MonoBehaviour
{

    private MovePlayer movePlayerLink;

    private void Awake()
    {
        movePlayerLink = FindObjectOfType<MovePlayer>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collider2d)
    {
        if (collider2d.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            // ColorShifting rerolls until the value differs from the current one, so each pickup
            // changes the color.
            movePlayerLink.ColorShifting();
            Destroy(gameObject);
        }
    }
}
