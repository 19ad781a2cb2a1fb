using UnityEngine;
using UnityEngine.UI;

public class NameDisplay : MonoBehaviour {

public float timer;
public GameObject back;
// Use this for initialization
	void Start () {
		back.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// A single space means hidden. Any other text shows the backing for 3 seconds and is then
		// reset to a space.
		if(GetComponent<Text>().text != " "){
			timer += Time.deltaTime;
			back.SetActive(true);
			if(timer > 3){
				GetComponent<Text>().text = " ";
				timer = 0;
				back.SetActive(false);
			}
		}
	}
}
