using UnityEngine;

public class RotateBarrier : MonoBehaviour {

    public float rotationSpeed;


    // Use this for initialization
    void Start () {

        // Zero or negative speeds from the inspector fall back to 70 degrees per second.
        if (rotationSpeed <= 0)
        {
            rotationSpeed = 70f;
        }

	}

    private void FixedUpdate()
    {
        transform.Rotate(new Vector3(0, 0, rotationSpeed) * Time.deltaTime);
    }

    // Update is called once per frame
    void Update () {

    }
}
