/*
 * Loads one stage prefab from Resources by stage and sub-stage, places the instance at a fixed
 * offset, and destroys it on Reset.
 */
using UnityEngine;

public class MapManager : MonoSingleton<MapManager> {
    /// <summary>
    /// D2 zero-pads both numbers, so stage 3, sub-stage 1 gives "StagePrefab/Stage_03_01".
    /// </summary>
    const string stageFormatName = "StagePrefab/Stage_{0:D2}_{1:D2}";
    int stage;
    int subIndex;
    GameObject currentMapObject;

    void Start()
    {

    }

    void Update() {

    }

    public void Load(int _stage, int _subIndex) {
        stage = _stage;
        subIndex = _subIndex;

        Debug.Log(string.Format(stageFormatName, stage, subIndex));

        GameObject prefab = Resources.Load(string.Format(stageFormatName, stage, subIndex)) as GameObject;
        // Instantiate throws when Resources.Load found no prefab. Only the latest instance is
        // kept, so Reset destroys just that one.
        currentMapObject = Instantiate(prefab) as GameObject;
        currentMapObject.transform.position = new Vector3(-550.0f, 0.0f, -400.0f);
        Debug.Log("map load complete");
    }

    public void Reset() {
        Destroy(currentMapObject);
    }

}
