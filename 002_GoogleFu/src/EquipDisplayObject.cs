/*
 * Fills in the display entry for one item-table row. The label shows the row id's name. The
 * description lists ATK, JUMP and HP, one per line, and includes each stat only when it is above
 * zero. itemIndex must be set before Start runs, as EquipItemSceneMain does right after
 * instantiating.
 */
using UnityEngine;
using static GoogleFu.item_table;

public class EquipDisplayObject : MonoBehaviour {

    public rowIds itemIndex;

	// Use this for initialization
	void Start () {
        transform.FindChild("Label").GetComponent<UILabel>().text = itemIndex.ToString();
        string desc = string.Empty;
        // For example, a row with ATK 5, JUMP 0 and HP 20 yields "ATK : 5\nHP : 20\n".
        if( Instance.GetRow(itemIndex)._ATK > 0 )
        {
            desc += "ATK : ";
            desc += GoogleFu.item_table.Instance.GetRow(itemIndex)._ATK.ToString();
            desc += "\n";
        }
        if( Instance.GetRow(itemIndex)._JUMP > 0 )
        {
            desc += "JUMP : ";
            desc += GoogleFu.item_table.Instance.GetRow(itemIndex)._JUMP.ToString();
            desc += "\n";
        }
        if( Instance.GetRow(itemIndex)._HP > 0 )
        {
            desc += "HP : ";
            desc += GoogleFu.item_table.Instance.GetRow(itemIndex)._HP.ToString();
            desc += "\n";
        }
        transform.FindChild("desc").GetComponent<UILabel>().text = desc;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
