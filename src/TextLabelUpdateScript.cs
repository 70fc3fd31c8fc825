/*
 * Copies one GameManager value into this object's Text component every frame, choosing the value
 * by the object's own name, so one script can drive different labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLabelUpdateScript : MonoBehaviour {
    // Update is called once per frame
    void Update() {
        // Names must match exactly and are case-sensitive; any other name leaves the text
        // untouched. Prefixing with an empty string turns the value into text, and the object
        // needs a Text component.
        if(this.gameObject.name.Equals("SpeedLimitTxt")) {
            this.gameObject.GetComponent<Text>().text= "" + GameManager.speedLimit;
        } else if(this.gameObject.name.Equals("fromStationName")) {
            this.gameObject.GetComponent<Text>().text = "" + GameManager.fromStationName;
        } else if(this.gameObject.name.Equals("toStationName")) {
            this.gameObject.GetComponent<Text>().text = "" + GameManager.toStationName;
        } else if (this.gameObject.name.Equals("ObservationLbl")) {
            this.gameObject.GetComponent<Text>().text = "" + GameManager.msgDisplay;
        } else if (this.gameObject.name.Equals("totalTimeDisplay")) {
            this.gameObject.GetComponent<Text>().text = "" + GameManager.totalTimeDisplay;
        } else if (this.gameObject.name.Equals("totalStationDisplay")) {
            this.gameObject.GetComponent<Text>().text = "" + GameManager.totalStation;
        }
    }

}
