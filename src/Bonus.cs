/*
 * Score pickup: when an object on the Player layer enters its trigger, it adds one point through
 * MovePlayer and then removes itself.
 */
using UnityEngine;

public class Bonus : MonoBehaviour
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
            movePlayerLink.BonusUpdate();
            // Destroying right after scoring keeps one pickup from counting twice.
            Destroy(gameObject);
        }
    }
}
