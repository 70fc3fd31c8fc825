/*
 * Sets each level's star image from its saved star count every time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;


public class EarnStarScript : MonoBehaviour
{
    public Sprite[] totalStar;
    public Image[] starLevel;

    void OnEnable()
    {
        starCalculate();
    }

    public void starCalculate()
    {
        for (int i = 0; i < starLevel.Length; i++)
        {
            // The saved count is used directly as an index, so a count of 0 picks totalStar[0].
            starLevel[i].sprite = totalStar[GameManager.getStarCalculate(i)];
        }
    }
}
