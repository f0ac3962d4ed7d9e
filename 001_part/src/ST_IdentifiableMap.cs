/*
 * Dictionary filled from an array of values that each report their own ID, which becomes the key.
 */
using System.Collections.Generic;

public class ST_IdentifiableMap<T_ID, T_VALUE> : Dictionary<T_ID, T_VALUE>
    where T_VALUE : ST_IIdentifiable<T_ID>
{
    private readonly T_ID mInvalidID;

    public ST_IdentifiableMap(T_VALUE[] iArray, T_ID iInvalidID)
    {
        mInvalidID = iInvalidID;
        // A null array yields an empty map.
        if (iArray == null)
        {
            return;
        }

        for (int index = 0; index < iArray.Length; index++)
        {
            T_ID id = iArray[index].GetID();
            // An entry with the invalid ID is logged with its index and skipped; for a repeated ID
            // the first entry stays and later ones are logged and dropped.
            if (IsEqual(id, mInvalidID))
            {
                ST_Debug.LogError("ST_IdentifiableMap<{0}> : invalid id [{1}] = {2}", typeof(T_VALUE), index, id);
            }
            else if (ContainsKey(id))
            {
                ST_Debug.LogError("ST_IdentifiableMap<{0}> : overlap id [{1}] = {2}", typeof(T_VALUE), index, id);
            }
            else
            {
                Add(id, iArray[index]);
            }
        }
    }

    public T_VALUE Get(T_ID iID)
    {
        T_VALUE value;
        // A missing ID gives default(T_VALUE), null for class types, where the indexer would
        // throw.
        if (!TryGetValue(iID, out value))
        {
            value = default(T_VALUE);
        }
        return value;
    }

    public static bool IsEqual(T_ID iValue0, T_ID iValue1)
    {
        // The default comparer handles null, so a null ID compared with a null invalid ID counts
        // as equal.
        return EqualityComparer<T_ID>.Default.Equals(iValue0, iValue1);
    }
}
