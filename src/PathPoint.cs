/*
 * Node in a graph of paths for people. In the editor it draws lines to its next points and can
 * create new linked points from prefabs. At runtime, People asks it for a random next point and
 * for bounds, which are zero here and replaced by ZonePoint.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lets Start and Update also run in the editor, where they load prefabs and draw links.
/// </summary>
[ExecuteInEditMode]
public class PathPoint : MonoBehaviour
{
    [SerializeField] public List<GameObject> nextPoints;
    private GameObject pointPrefab;
    private GameObject zonePrefab;
    
    public Vector2 Position { get { return transform.position; } }

    void Start()
    {
        if (!Application.isPlaying)
        {
            // Prefabs load only outside play mode, so NewPoint and NewZonePoint depend on editor
            // use.
            pointPrefab = Resources.Load("PathPoint") as GameObject;
            zonePrefab = Resources.Load("ZonePoint") as GameObject;
        }
    }
    void Update()
    {
        if (!Application.isPlaying)
        {
            for (int i = 0; i < nextPoints.Count; i++)
            {
                Debug.DrawLine(transform.position, nextPoints[i].transform.position);
            }
        }
    }
    public PathPoint GetNextMovePoint()
    {
        // Chooses uniformly among the linked points. The integer Random.Range excludes Count.
        int i = Random.Range(0, nextPoints.Count);
        return nextPoints[i].GetComponent<PathPoint>();
    }
    public void NewPoint()
    {
        // The new point spawns at this point's position and is linked as a next point.
        nextPoints.Add(Instantiate(pointPrefab, transform.position, transform.rotation));
    }
    public void NewZonePoint()
    {
        nextPoints.Add(Instantiate(zonePrefab));
    }

    /// <summary>
    /// Plain points have no area, so a random point taken in these bounds is (0, 0).
    /// </summary>
    public virtual Vector2 GetBoundersMin()
    {
        return Vector2.zero;
    }
    public virtual Vector2 GetBoundersMax()
    {
        return Vector2.zero;
    }
}
