/*
 * Localized string that reports its ID field as its identity, so ID-keyed maps can index it.
 */
using System;

[Serializable]
public class ST_GameString : ST_LocalizeString, ST_IIdentifiable<string>
{
    public string ID;

    public string GetID()
    {
        return ID;
    }
}
