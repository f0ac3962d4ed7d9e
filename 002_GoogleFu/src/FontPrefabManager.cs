/*
 * Holds Japanese, Korean and English NGUI fonts for other code to read from the singleton.
 */
using UnityEngine;

public class FontPrefabManager : MonoSingleton<FontPrefabManager>
{

    public UIFont japanFont;
    public UIFont koreaFont;
    public UIFont englishFont;
}
