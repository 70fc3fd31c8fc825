/*
 * Moves this object along the path waypoints in order, but only after another script sets
 * isAITrainStart, usually through the static instance assigned in Start. signalOnForUserTrain
 * swaps the red light for the green one and starts the signal's Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AITrainScript : MonoBehaviour
{
    public static AITrainScript instance;

    public Transform[] path;
    public GameObject redLight, greenLight, SignalPole, SignalAnimation;
    [HideInInspector]
    public bool isAITrainStart;

    int currentPoint;
    /// <summary>
    /// A waypoint counts as reached once the object is within this many units of it.
    /// </summary>
    float reachDistance = 1.0f;

    void Start()
    {
        instance = this;
        isAITrainStart = false;
    }

    void Update()
    {
        if (!isAITrainStart)
        {
            return;
        }

        // Stays 0 after the last waypoint, so currentPoint keeps rising and no more movement
        // happens.
        float curDistance = 0;
        if (currentPoint < path.Length)
        {
            // Distance is measured before this frame's move, so the next waypoint is targeted on
            // the frame after arrival.
            curDistance = Vector3.Distance(path[currentPoint].position, gameObject.transform.position);
            // Step is 75 units per second, scaled by frame time.
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, path[currentPoint].position, Time.deltaTime * 75.0f);
            gameObject.transform.LookAt(path[currentPoint].transform);
        }

        if (curDistance <= reachDistance)
        {
            currentPoint++;
        }
    }

    public void signalOnForUserTrain()
    {
        redLight.SetActive(false);
        greenLight.SetActive(true);
        SignalAnimation.GetComponent<Animator>().enabled = true;
    }
}
