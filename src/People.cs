/*
 * Person AI that moves along the PathPoint graph in FixedUpdate. Its state is Walk (follow links),
 * ZoneWalk (go to a random spot inside the current ZonePoint) or Stay (wait one second). On each
 * arrival, ChoseState picks the next state: a person leaving ZoneWalk always stays, a person
 * inside a RandomWalkZone rolls a weighted state, and otherwise the person walks. Then it sets the
 * new target. The public direction and isWaiting fields drive PeopleAnimationControl and
 * FlashLightRotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class People : MonoBehaviour
{
    [SerializeField] private float movmentSpeed;
    [SerializeField] private PathPoint currentPathPoint;
    [SerializeField] private PathPoint nextPathPoint;
    /// <summary>
    /// Weights are indexed by the integer value of each PeopleStateType, in the order the cast in
    /// ChoseState uses.
    /// </summary>
    [SerializeField] private int[] weights;

    private Vector2 pointToMove;
    public Vector2 direction;

    private bool isInWalkZone;
    Rigidbody2D rb;

    IEnumerator waitCoroutine;
    public bool isWaiting;

    [SerializeField] private PeopleEnum.PeopleStateType state;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        if (nextPathPoint != null)
            pointToMove = nextPathPoint.transform.position;
        waitCoroutine = WaitCoroutine();
    }
    void FixedUpdate()
    {
        // Stay starts the wait only once, because WaitCoroutine sets isWaiting before its first
        // yield.
        if (state == PeopleEnum.PeopleStateType.Walk || state == PeopleEnum.PeopleStateType.ZoneWalk)
            Move();
        else if (state == PeopleEnum.PeopleStateType.Stay && !isWaiting)
            StartCoroutine(nameof(WaitCoroutine));
    }

    /// <summary>
    /// Sets both points to the start, so the first arrival in Walk moves on to one of its random
    /// neighbours. SWATSpawn uses this for spawned units.
    /// </summary>
    public void SetStartPoint(PathPoint point)
    {
        currentPathPoint = point;
        nextPathPoint = point;
        pointToMove = nextPathPoint.Position;
    }
    private void Move()
    {
        // Keeps the remaining offset, not a unit vector. Its sign gives the facing direction.
        direction = pointToMove - rb.position;
        // Moves a fixed movmentSpeed each physics step. MoveTowards lands exactly on the target
        // once within range, and that is what CheckDestination detects.
        rb.position = Vector2.MoveTowards(rb.position, pointToMove, movmentSpeed);
        CheckDestination();
    }
    private void ChoseState()
    {
        if (state == PeopleEnum.PeopleStateType.ZoneWalk)
            state = PeopleEnum.PeopleStateType.Stay;
        else
        {
            if (isInWalkZone)
            {
                // With weights [1, 3], for example, state 0 comes up a quarter of the time and
                // state 1 the rest of the time.
                int stateNumer = UsefulThings.RandomWithWeights(weights);
                state = (PeopleEnum.PeopleStateType)stateNumer;
            }
            else
                state = PeopleEnum.PeopleStateType.Walk;
        }
        // Stay and Walk both aim at nextPathPoint, but Stay does not move until the wait ends and
        // a new state is chosen.
        if (state == PeopleEnum.PeopleStateType.ZoneWalk)
            SetMoveToRandomPoint();
        else
            SetMovePointToPath();
    }
    
    private void GetNextPathPoint()
    {
        currentPathPoint = nextPathPoint;
        nextPathPoint = currentPathPoint.GetNextMovePoint();
    }
    private void SetMovePointToPath()
    {
        pointToMove = nextPathPoint.Position;
    }
    private void SetMoveToRandomPoint()
    {
        // Only a ZonePoint gives a real area. A plain PathPoint gives (0, 0) for both bounds.
        Vector2 bounderMin = currentPathPoint.GetBoundersMin();
        Vector2 bounderMax = currentPathPoint.GetBoundersMax();

        pointToMove = new Vector2(Random.Range(bounderMin.x, bounderMax.x), 
            Random.Range(bounderMin.y, bounderMax.y));
    }

    private void CheckDestination()
    {
        if (rb.position == pointToMove)
        {
            // Only Walk advances along the graph. After ZoneWalk or Stay, the current points stay
            // the same.
            if (state == PeopleEnum.PeopleStateType.Walk)
                GetNextPathPoint();
            ChoseState();
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("RandomWalkZone"))
            isInWalkZone = true;
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("RandomWalkZone"))
            isInWalkZone = false;
    }

    /// <summary>
    /// Waits one second of scaled time, so it is paused with the game, then picks a new state.
    /// </summary>
    private IEnumerator WaitCoroutine()
    {
        isWaiting = true;
        yield return new WaitForSeconds(1);
        isWaiting = false;
        ChoseState();
    }
}
