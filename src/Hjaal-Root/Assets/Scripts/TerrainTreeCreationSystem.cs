/*
 * On Awake, replaces the terrain's painted trees with separate GameObjects. It works on a copy of
 * the TerrainData, spawns the TreePrototypes entry for each tree instance at its world position
 * and scale, then clears the copy's trees so only the spawned objects remain.
 */
using UnityEngine;
 
[RequireComponent(typeof(Terrain))]
public class TerrainTreeCreationSystem : MonoBehaviour
{
    public GameObject[] TreePrototypes;
    void Awake()
    {
        // Copying first leaves the terrain data asset unchanged when the trees are cleared below.
        TerrainData _terrainData = Instantiate(GetComponent<Terrain>().terrainData);
        GetComponent<Terrain>().terrainData = _terrainData;
        for (int i = 0; i < _terrainData.treeInstances.Length; i++)
        {
            TreeInstance _treeInstance = _terrainData.treeInstances[i];
            // Tree positions are fractions of the terrain size: (0.5, 0, 0.25) on a 1000 x 600 x
            // 1000 terrain lands at (500, 0, 250) plus the terrain's position.
            GameObject _tree = Instantiate(TreePrototypes[_treeInstance.prototypeIndex], Vector3.Scale(_treeInstance.position, _terrainData.size) + transform.position, transform.rotation);
            // widthScale is used for both x and z.
            _tree.transform.localScale = new Vector3(_treeInstance.widthScale, _treeInstance.heightScale, _treeInstance.widthScale);
        }
        // Without this, the terrain would draw its own trees as well as the spawned ones.
        _terrainData.treeInstances = new TreeInstance[0];
    }
}
