/*
 * Detects changes to registered values that bypass their Set methods. Every instance registers
 * with one shared Manager when constructed and unregisters when finalized. The Manager keeps a
 * single hash over the bytes of all registered values, in registration order. Subclasses call
 * UpdateHash after each write they make and CheckValid before each read, which throws
 * SecurityException when the recomputed hash differs from the stored one.
 */
using System.Collections.Generic;
using System.Security;

public abstract class ST_HackProof
{
    protected abstract byte[] GetBytes();

    public ST_HackProof()
    {
        Manager.GetInstance().Register(this);
    }

    ~ST_HackProof()
    {
        Manager.GetInstance().Unregister(this);
    }

    /// <summary>
    /// A change to any registered value, not only this one, makes the check fail for every
    /// instance.
    /// </summary>
    protected void CheckValid()
    {
        if (!Manager.GetInstance().Validate())
        {
            throw new SecurityException("unexpected value change detected");
        }
    }

    protected void UpdateHash()
    {
        Manager.GetInstance().UpdateHash();
    }

    private class Manager
    {
        private static Manager sInstance = null;

        private LinkedList<ST_HackProof> mList;
        private int mHash;

        public static Manager GetInstance()
        {
            if (sInstance == null)
            {
                // sInstance is assigned before Initialize because Initialize builds a
                // ST_HackProofInt whose base constructor calls GetInstance again; in the other
                // order that call would recurse.
                sInstance = new Manager();
                sInstance.Initialize();
            }
            return sInstance;
        }

        public void Register(ST_HackProof iValue)
        {
            mList.AddLast(iValue);
            UpdateHash();
        }

        public void Unregister(ST_HackProof iValue)
        {
            mList.Remove(iValue);
            UpdateHash();
        }

        public void UpdateHash()
        {
            mHash = ComputeHash();
        }

        public bool Validate()
        {
            return mHash == ComputeHash();
        }

        private void Initialize()
        {
            mList = new LinkedList<ST_HackProof>();
            // mList must exist before this line because the new object registers into it; its
            // value lies in Range(1073741823, int.MaxValue), and since no reference is kept, its
            // bytes stay in the hash until it is finalized.
            new ST_HackProofInt(UnityEngine.Random.Range(1073741823, int.MaxValue));
            mHash = 0;
        }

        private int ComputeHash()
        {
            int hash = 65599;
            foreach (ST_HackProof value in mList)
            {
                foreach (byte data in value.GetBytes())
                {
                    // Each step equals hash * 65599 + data, wrapping on overflow; e.g. hash 1 and
                    // byte 2 give 65601.
                    hash = data + (hash << 6) + (hash << 16) - hash;
                }
            }
            return hash;
        }
    }
}
