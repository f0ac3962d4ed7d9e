/*
 * Float covered by the shared hash: Set stores the value as is and refreshes the hash, while Get
 * checks the hash before returning.
 */
using System;

public class ST_HackProofFloat : ST_HackProof
{
    private float mValue;

    public ST_HackProofFloat()
        : this(0f)
    {
    }

    public ST_HackProofFloat(float iValue)
    {
        mValue = 0f;
        // The base constructor has already registered this instance with a zero value, so Set
        // refreshes the hash with the real one.
        Set(iValue);
    }

    public void Set(float iValue)
    {
        mValue = iValue;
        UpdateHash();
    }

    public float Get()
    {
        CheckValid();
        return mValue;
    }

    protected override byte[] GetBytes()
    {
        return BitConverter.GetBytes(mValue);
    }
}
