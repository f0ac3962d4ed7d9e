/*
 * Holds the selected stage and sub-stage, both starting at 1, plus tutorial and next-stage flags.
 * Init keeps the object alive across scene loads. GameManager reads the stage and sub-stage when
 * it starts a session and when it saves statistics.
 */
using UnityEngine;

public class GlobalDataManager : MonoSingleton<GlobalDataManager> {
    int stage = 1;
    int subIndex = 1;

    bool bTutorial = false;
    bool bNextStage = false;

    public void SetStage(int _stage, int _subStage) {
        stage = _stage;
        subIndex = _subStage;
    }

    public void SetStage(int _stage) {
        stage = _stage;
    }

    public void SetSubStage(int _substage) {
        subIndex = _substage;
    }

    public int GetStage() {
        return stage;
    }

    public int GetSubStage() {
        return subIndex;
    }

    public override void Init()
    {
        base.Init();
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Turning the tutorial on also resets the selection to stage 1-1; turning it off leaves the
    /// selection as it was.
    /// </summary>
    public void SetTutorial(bool _bTutorial) {
        bTutorial = _bTutorial;
        if (bTutorial) {
            SetStage(1, 1);
        }
    }

    public bool IsTutorial() {
        return bTutorial;
    }

    public void NextStageSetting(bool bSet) {
        bNextStage = bSet;
    }

    public bool IsNextStageSetting() {
        return bNextStage;
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
