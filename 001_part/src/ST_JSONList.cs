/*
 * Typed read access to a List<object> from parsed JSON, with numbers expected as boxed long.
 */
using System.Collections.Generic;

public class ST_JSONList
{
    private List<object> mList;

    public ST_JSONList(object iList)
    {
        // The list is kept, not copied, so changes made through GetDirect show in later reads; a
        // non-list argument throws InvalidCastException.
        mList = (List<object>)iList;
    }

    public List<object> GetDirect()
    {
        return mList;
    }

    public int GetCount()
    {
        return mList.Count;
    }

    public object Get(int iIndex)
    {
        return mList[iIndex];
    }

    public int GetInt(int iIndex)
    {
        // The element must unbox as long first, so a boxed int or double throws; e.g. 42L gives
        // 42, and larger values are truncated in the default unchecked context.
        return (int)(long)Get(iIndex);
    }

    public long GetLong(int iIndex)
    {
        return (long)Get(iIndex);
    }

    public bool GetBool(int iIndex)
    {
        return (bool)Get(iIndex);
    }

    public string GetString(int iIndex)
    {
        return (string)Get(iIndex);
    }

    /// <summary>
    /// Wraps the nested element without copying it; GetMap does the same for objects.
    /// </summary>
    public ST_JSONList GetList(int iIndex)
    {
        return new ST_JSONList(Get(iIndex));
    }

    public ST_JSONMap GetMap(int iIndex)
    {
        return new ST_JSONMap(Get(iIndex));
    }
}
