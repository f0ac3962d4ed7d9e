/*
 * Int stored XORed with a random per-instance mask and covered by the shared hash.
 */
using System;

public class ST_HackProofInt : ST_HackProof
{
    private int mMask;
    private int mValue;

    public ST_HackProofInt()
        : this(0)
    {
    }

    public ST_HackProofInt(int iValue)
    {
        // Unity's integer Range excludes its maximum, so the mask lies from 0 to int.MaxValue - 1.
        mMask = UnityEngine.Random.Range(0, int.MaxValue);
        mValue = 0;
        Set(iValue);
    }

    public void Set(int iValue)
    {
        // E.g. mask 5 and value 3 store 6, and Get returns 6 ^ 5 = 3.
        mValue = iValue ^ mMask;
        UpdateHash();
    }

    public int Get()
    {
        CheckValid();
        return mValue ^ mMask;
    }

    protected override byte[] GetBytes()
    {
        // The hash covers the masked value, not the plain one.
        return BitConverter.GetBytes(mValue);
    }
}
