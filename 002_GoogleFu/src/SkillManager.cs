/*
 * Keeps one upgrade level per row of the GoogleFu skill_upgrade sheet and saves it with ES2 under
 * a tag in "skill.user". Init fills a zero for each row, then Load replaces the list with any
 * saved one. Price, attack and range come from comma- or space-separated lists in a skill's row,
 * indexed by its current level. IsUpgradeable checks a prerequisite skill by its row id name.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillManager : MonoSingleton<SkillManager> {
    public const string FILE_NAME = "skill.user";

    public List<int> upgradeInfo;

    public override void Init()
    {
        base.Init();
        InitData();
        Load();
    }

    void InitData() {
        upgradeInfo = new List<int>();
        for (int i = 0; i < GoogleFu.skill_upgrade.Instance.Rows.Count; ++i) {
            upgradeInfo.Add(0);
        }
    }

    void Load() {
        // Without a save file every level stays 0.
        if (!ES2.Exists(FILE_NAME)) {
            Debug.Log("skill manager file is null");
            return;
        }
        // A saved list replaces the defaults whole; a save made before rows were added to the
        // sheet gives a shorter list, which is filled up with zeros for the new rows.
        upgradeInfo = ES2.LoadList<int>(Moon.Util.MakeFileTag(FILE_NAME, "upgrade_info"));
        while (upgradeInfo.Count < GoogleFu.skill_upgrade.Instance.Rows.Count) upgradeInfo.Add(0);

        Debug.Log("skill load ok");
    }

    /// <summary>
    /// Reloads from the file only when the list is null; otherwise the in-memory list is returned.
    /// </summary>
    public List<int> GetSkillList() {
        if (upgradeInfo != null) {
            return upgradeInfo;
        }

        upgradeInfo = ES2.LoadList<int>(Moon.Util.MakeFileTag(FILE_NAME, "upgrade_info"));
        return upgradeInfo;
    }

    /// <summary>
    /// The whole list is saved after each increment.
    /// </summary>
    public void Upgrade(GoogleFu.skill_upgrade.rowIds _index) {
        upgradeInfo[(int)_index] = upgradeInfo[(int)_index] + 1;

        ES2.Save<int>(upgradeInfo, Moon.Util.MakeFileTag(FILE_NAME, "upgrade_info"));
    }
    
    public bool IsUpgradeable(GoogleFu.skill_upgrade.rowIds _index) {
        // "none" means no prerequisite. Any other value is parsed as a rowIds name, and Enum.Parse
        // throws if none matches; that skill's level must reach _REQUIREUPGRADECOUNT.
        string requireSkillName = GoogleFu.skill_upgrade.Instance.GetRow(_index)._REQUIRESKILL;

        if (requireSkillName == "none") return true;

        Debug.Log(requireSkillName);
        if (upgradeInfo[(int)System.Enum.Parse(typeof(GoogleFu.skill_upgrade.rowIds), requireSkillName)] >= GoogleFu.skill_upgrade.Instance.GetRow(_index)._REQUIREUPGRADECOUNT) {
            return true;
        }
        return false;
    }

    public int GetUpgradeCount(GoogleFu.skill_upgrade.rowIds _index) {
        if (upgradeInfo == null) return 0;

        return upgradeInfo[(int)_index];
    }

    /// <summary>
    /// Price of the next upgrade: the entry at the current level. With "100, 200, 300", level 1
    /// gives 200 and level 3 gives -1. A failed parse logs and returns 0, since TryParse sets
    /// retval to 0.
    /// </summary>
    public int GetPrice(GoogleFu.skill_upgrade.rowIds _index) {
        int retval = -1;

        string[] price = GoogleFu.skill_upgrade.Instance.GetRow(_index)._PRICE.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

        if (price.Length <= GetUpgradeCount(_index)) return retval;

        if (int.TryParse(price[GetUpgradeCount(_index)], out retval)) {
            return retval;
        }else{
            Debug.LogError("upgrade increase parsing error");
        }

        return retval;
    }

    /// <summary>
    /// Value for the current level: the entry at level minus 1. With "5,8,12", level 2 gives 8.
    /// Level 0, "none", a short list or a bad entry all give 0.
    /// </summary>
    public int GetAtk(GoogleFu.skill_upgrade.rowIds _index) {
        if (GetUpgradeCount(_index) == 0) return 0;
        if (GoogleFu.skill_upgrade.Instance.GetRow(_index)._SKILLATK == "none") return 0;

        int retval = 0;

        string[] upgradeValue = GoogleFu.skill_upgrade.Instance.GetRow(_index)._SKILLATK.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

        if (upgradeValue.Length <= (GetUpgradeCount(_index)-1)) {
            Debug.LogError("increasevalue split count invalid. check increasevalue");
        }else{
            if (int.TryParse(upgradeValue[GetUpgradeCount(_index) - 1], out retval)) {
                return retval;
            }else{
                Debug.LogError("upgrade increase parsing error");
            }
        }

        return 0;
    }

    /// <summary>
    /// Same lookup as GetAtk on the range column.
    /// </summary>
    public int GetRange(GoogleFu.skill_upgrade.rowIds _index) {
        if (GetUpgradeCount(_index) == 0) return 0;
        if (GoogleFu.skill_upgrade.Instance.GetRow(_index)._SKILLRANGE == "none") return 0;

        int retval = 0;

        string[] upgradeValue = GoogleFu.skill_upgrade.Instance.GetRow(_index)._SKILLRANGE.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

        if (upgradeValue.Length <= (GetUpgradeCount(_index)-1)) {
            Debug.LogError("increasevalue split count invalid. check increasevalue");
        }else{
            if (int.TryParse(upgradeValue[GetUpgradeCount(_index) - 1], out retval)) {
                return retval;
            }else{
                Debug.LogError("upgrade increase parsing error");
            }
        }

        return 0;
    }
}
