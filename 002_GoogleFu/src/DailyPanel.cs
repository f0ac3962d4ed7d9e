/*
 * Holds the daily bonus items and coordinates them. DontClick disables every item after the first
 * pick. AllOpenItem first reassigns images to the still-unopened items from a shuffled order that
 * skips the index set by GiveItem. It then marks every item opened.
 */
using UnityEngine;

public class DailyPanel : MonoBehaviour {

    public GameObject[] itemList;

    /// <summary>
    /// Image index (0–2) that the shuffle leaves out; it is set by GiveItem and defaults to 0.
    /// </summary>
    int giveItemIndex;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void AllOpenItem()
    {
        ShuffleItemImage(giveItemIndex);
        foreach( GameObject ob in itemList )
        {
            ob.GetComponent<DailyItem>().Open(false);
        }
    }

    public void DontClick()
    {
         foreach( GameObject ob in itemList )
        {
            ob.GetComponent<DailyItem>().DisableButton();
        }
    }

    void ShuffleItemImage(int ignoreIndex)
    {
        int[] shuffleImageIndex = new int[3];

        shuffleImageIndex[0] = 0;
        shuffleImageIndex[1] = 1;
        shuffleImageIndex[2] = 2;

        

        // Each slot swaps with a randomly chosen slot among all three.
        for( int i = 0; i < 3; ++i )
        {
            int randomIndex = Random.Range(0, 3);
            int swap = shuffleImageIndex[randomIndex];
            shuffleImageIndex[randomIndex] = shuffleImageIndex[i];
            shuffleImageIndex[i] =swap;
       }

        int arrIndex = 0;
        foreach( GameObject ob in itemList )
        {
            // Opened items keep their current image and do not use up a shuffled entry.
            if( ob.GetComponent<DailyItem>().IsOpend() )
            {
                continue;
            }

            // Skips the excluded image. For example, with the order {1,0,2} and ignoreIndex 0, the
            // first unopened item takes 1; the second finds 0, steps past it and takes 2.
            if (shuffleImageIndex[arrIndex] == ignoreIndex)
            {
                ++arrIndex;
            }
        

            switch( shuffleImageIndex[arrIndex] )
            {
                case 0:
                    ob.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = ("Button A");
                    break;
                case 1:
                    ob.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = ("Button B");
                    break;
                case 2:
                    ob.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = ("Button X");
                    break;
            }

            ++arrIndex;
           
        }
    }

    public void GiveItem(int index)
    {
        giveItemIndex = index;
    }

    public void ShowPanel()
    {
        gameObject.SetActive(true);
    }

}
