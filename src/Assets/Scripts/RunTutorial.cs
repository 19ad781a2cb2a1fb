/*
 * Shows tutorial hints for the object this component sits on. Each frame it tests whether the
 * object is inside a fixed box of world coordinates. Inside the box, it measures the distance to
 * four markers and shows the useText entry for the first marker within 5 units, together with its
 * background panel. Anywhere else it sets the text to a single space and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunTutorial : MonoBehaviour
{
    public GameObject tutorialText;
    /// <summary>
    /// Needs at least four entries; indexes 0 to 3 match the base control, attack, interact and
    /// stats markers, in that order.
    /// </summary>
    public string[] useText;
    public GameObject baseControlMarker;
    /// <summary>
    /// Last measured distance to the base control marker; it updates only inside the box and keeps
    /// its old value outside it.
    /// </summary>
    public float dist1;
    public GameObject attackMarker;
    public float dist2;
    public GameObject interactMarker;
    public float dist3;
    public GameObject statsMarker;
    public float dist4;
    public GameObject background;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The nested tests form the box: y below -10, x between -61 and -17, and z between -247
        // and -189. All the tests are strict, so a point at exactly x = -17 counts as outside.
        if (transform.position.y < -10f)
        {
            if (transform.position.x < -17f)
            {
                if (transform.position.x > -61f)
                {
                    if (transform.position.z > -247f)
                    {
                        if (transform.position.z < -189f)
                        {
                            dist1 = Vector3.Distance(transform.position, baseControlMarker.transform.position);
                            dist2 = Vector3.Distance(transform.position, attackMarker.transform.position);
                            dist3 = Vector3.Distance(transform.position, interactMarker.transform.position);
                            dist4 = Vector3.Distance(transform.position, statsMarker.transform.position);
                            // Checks run in priority order, so a point 3 units from both the base
                            // control and attack markers shows useText[0].
                            if (dist1 < 5f)
                            {
                                tutorialText.GetComponent<Text>().text = useText[0];
                                background.SetActive(true);
                            }
                            else if (dist2 < 5f)
                            {
                                tutorialText.GetComponent<Text>().text = useText[1];
                                background.SetActive(true);
                            }
                            else if (dist3 < 5f)
                            {
                                tutorialText.GetComponent<Text>().text = useText[2];
                                background.SetActive(true);
                            }
                            else if (dist4 < 5f)
                            {
                                tutorialText.GetComponent<Text>().text = useText[3];
                                background.SetActive(true);
                            }
                            else 
                            {
                                // Clears the hint by showing a single space and hides the panel;
                                // each else branch below repeats this for one way of being outside
                                // the box.
                                tutorialText.GetComponent<Text>().text = " ";
                                background.SetActive(false);
                            }
                        }
                        else 
                        {
                            // Reached when z is at or above -189.
                            tutorialText.GetComponent<Text>().text = " ";
                            background.SetActive(false);
                        }
                    }
                    else 
                    {
                        // Reached when z is at or below -247.
                        tutorialText.GetComponent<Text>().text = " ";
                        background.SetActive(false);
                    }
                }
                else 
                {
                    // Reached when x is at or below -61.
                    tutorialText.GetComponent<Text>().text = " ";
                    background.SetActive(false);
                }
            }
            else 
            {
                // Reached when x is at or above -17.
                tutorialText.GetComponent<Text>().text = " ";
                background.SetActive(false);
            }
        }
        else
        {
            // Reached when y is at or above -10.
            tutorialText.GetComponent<Text>().text = " ";
            background.SetActive(false);
        }
    }
}
