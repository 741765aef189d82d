/*
 * Barrier segment that ends the game when the player touches it while the player's color number
 * differs from colorOfBarrier; if the colors match, the player passes.
 */
using UnityEngine;

public class CollisionBarrier : MonoBehaviour {

    public int colorOfBarrier;
    private int colorCheck;

    private MovePlayer movePlayerLink;

    private void Awake()
    {
        movePlayerLink = FindObjectOfType<MovePlayer>();
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

    private void OnTriggerEnter2D(Collider2D collider2d)
    {
        // Read at the moment of contact, because color shifters change the player's color during
        // play.
        colorCheck = movePlayerLink.colorPlayer;

        if (colorOfBarrier != colorCheck && collider2d.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            movePlayerLink.gameOver = true;
        }
    }

}
