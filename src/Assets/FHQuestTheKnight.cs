// * *  * Quest: False Hood * *  *  *  ----------------------------

using UnityEngine;

/// <summary>
/// Component with no behaviour yet; Start and Update are both empty.
/// </summary>
public class FHQuestTheKnight : MonoBehaviour {





	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
