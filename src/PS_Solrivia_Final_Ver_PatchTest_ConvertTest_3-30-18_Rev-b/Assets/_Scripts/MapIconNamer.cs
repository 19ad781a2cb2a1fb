using UnityEngine;

public class MapIconNamer : MonoBehaviour {

// Use this for initialization
void Start () {

}

// Update is called once per frame
void Update () {
Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
RaycastHit hit;
// Logs the name of whatever lies under the mouse within 100 units, every frame.
if (Physics.Raycast(ray, out hit, 100)) {
print ("hit " + hit.transform.name);

}
}
}
