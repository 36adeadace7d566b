/*
 * Spawns soldiers when TimerOver fires. It places each one at a random point inside this object's
 * BoxCollider2D area and starts it on the given path point.
 */
using UnityEngine;
using UnityEngine.Events;

public class SWATSpawn : MonoBehaviour
{
    [SerializeField] private int countOfSWAT;
    [SerializeField] private PathPoint startPoint;

    private GameObject prefabSWAT;

    private BoxCollider2D spawnZone;
    Vector2 minSpawnPoint;
    Vector2 maxSpawnPoint;

    void Awake()
    {
        prefabSWAT = Resources.Load("Solder") as GameObject;
        spawnZone = GetComponent<BoxCollider2D>();

        // The spawn box is the collider size centered on the transform. A size of (4, 2) at (0, 0)
        // gives min (-2, -1) and max (2, 1).
        minSpawnPoint = new Vector2(transform.position.x, transform.position.y) - (spawnZone.size * 0.5f);
        maxSpawnPoint = new Vector2(transform.position.x, transform.position.y) + (spawnZone.size * 0.5f);

        Events.TimerOver.AddListener(SpawnSWAT);
    }

    void SpawnSWAT()
    {
        // The inclusive bound spawns countOfSWAT + 1 units. A count of 3 gives 4.
        for (var i = 0; i <= countOfSWAT; i++)
        {
            Vector2 spawnPosition = new Vector2(Random.Range(minSpawnPoint.x, maxSpawnPoint.x),
                Random.Range(minSpawnPoint.y, maxSpawnPoint.y));

            People newSWAT = Instantiate(prefabSWAT, spawnPosition, Quaternion.identity).GetComponent<People>();
            newSWAT.SetStartPoint(startPoint);
        }
    }
}
