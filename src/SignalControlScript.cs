/*
 * Makes the assigned signal object blink forever, shown for half a second and hidden for half a
 * second, using a coroutine that restarts itself by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SignalControlScript : MonoBehaviour {
    public GameObject signalObject;
    // Start is called before the first frame update
    void Start() {
        StartCoroutine("waitForsignalBlink");
    }
    IEnumerator waitForsignalBlink() {
        yield return new WaitForSeconds(0.5f);
        signalObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        signalObject.SetActive(false);
        // Restarting only after both waits makes each blink cycle last one second.
        StartCoroutine("waitForsignalBlink");
    }
}
