/*
 * Builds the next stretch of track once the player reaches this trigger: three barriers, each with
 * a bonus, color shifters between them, and a new spawner trigger. A spot is filled only if no
 * collider overlaps it, and the trigger then destroys itself.
 */
using UnityEngine;

public class GenTrack : MonoBehaviour
{
    public GameObject[] prefabBarrier;
    public GameObject prefabBonus;
    public GameObject prefabSpawnerTrigger;
    public GameObject prefabColorShifter;

    private Transform tform;

    private void Awake()
    {
        tform = transform;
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
            // i takes 60, 120 and 180, so the barriers sit 60 units apart above this trigger.
            for (int i = 60; i < 240; i += 60)
            {
                BarrierSpawn(new Vector2(0, tform.position.y + i), 20f);
            }

            // A step of 30 gives six offsets, from 60 to 210, and a shifter is skipped wherever
            // something already occupies that spot.
            for (int i = 60; i < 240; i += 30)
            {
                ColorShifterSpawn(new Vector2(0, tform.position.y + i), 1f);
            }

            // The offset 4 * 30 = 120 places the next trigger at the height of the middle barrier.
            Instantiate(prefabSpawnerTrigger, new Vector2(0, tform.position.y + 4 * 30), prefabSpawnerTrigger.transform.rotation);

            Destroy(gameObject);
        }
    }

    #region Spawning
    private void BarrierSpawn(Vector2 center, float radius)
    {
        Collider2D[] col = Physics2D.OverlapCircleAll(center, radius);

        if (col.Length == 0)
        {
            // Random.Range with int arguments excludes the upper bound, so every prefab index from
            // 0 to Length - 1 can be chosen.
            GameObject barrierG = prefabBarrier[Random.Range(0, prefabBarrier.Length)];
            Instantiate(barrierG, center, barrierG.transform.rotation);
            Instantiate(prefabBonus, center, prefabBonus.transform.rotation);
        }
    }

    private void ColorShifterSpawn(Vector2 center, float radius)
    {
        Collider2D[] col = Physics2D.OverlapCircleAll(center, radius);

        if (col.Length == 0)
        {
            Instantiate(prefabColorShifter, center, prefabColorShifter.transform.rotation);
        }
    }
    #endregion
}
