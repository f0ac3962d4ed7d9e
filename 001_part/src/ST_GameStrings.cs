/*
 * Holds the serialized list of game strings and resolves them by ID through a map that is built
 * lazily on the first lookup.
 */
using System;

public class ST_GameStrings : ST_XMLSingleton<ST_GameStrings>
{
    public ST_GameString[] List;

    private StringDictionary mStringMap;

    public string GetString(string iID)
    {
        // The cast relies on an explicit conversion from ST_GameString to string declared on it or
        // its base class.
        return (string)GetGameString(iID);
    }

    public string GetString(string iID, params object[] iParams)
    {
        // An unknown ID gives null, as the overload without parameters does.
        string lFormat = GetString(iID);
        return (lFormat != null) ? string.Format(lFormat, iParams) : null;
    }

    public ST_GameString[] GetGameStrings()
    {
        return List;
    }

    public ST_GameString GetGameString(string iID)
    {
        // The map is built once, on the first lookup after List is set; later calls reuse it.
        if (mStringMap == null && List != null)
        {
            Initialize();
        }
        return mStringMap.ContainsKey(iID) ? mStringMap[iID] : null;
    }

    protected override void Initialize()
    {
        // With null as the invalid ID, entries whose ID is null are logged and left out, and for a
        // repeated ID the first entry wins.
        mStringMap = new StringDictionary(List, null);
    }

    [Serializable]
    private class StringDictionary : ST_IdentifiableMap<string, ST_GameString>
    {
        public StringDictionary(ST_GameString[] iList, string iInvalidID)
            : base(iList, iInvalidID)
        {
        }
    }
}
