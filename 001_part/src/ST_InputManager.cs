/*
 * Tracks up to 16 touches in fixed slots, keyed by finger ID, and reports phases it derives itself
 * in place of Unity's. Each Update clears the per-frame flag of tracked slots and feeds every
 * current Unity touch into its slot, with a new finger taking the first free one. Slots not seen
 * this frame then end. A finger that disappears shows as Ended for one frame and is released the
 * next, so readers see an Ended phase before a touch is gone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ST_InputManager : ST_Singleton<ST_InputManager>
{
    /// <summary>
    /// Slot count; while all slots are busy, further new fingers are dropped.
    /// </summary>
    public const int TOUCH_MAX = 16;

    /// <summary>
    /// The map points at these same slot objects, and only touching slots are in it.
    /// </summary>
    private TouchState[] mTouchStates;
    private TouchStateDictionary mTouchStateMap;

    public int GetTouchCount()
    {
        // Counts tracked touches, including ones showing Ended for their last frame.
        return mTouchStateMap.Count;
    }

    public bool GetTouch(out Touch oTouch)
    {
        return GetTouch(out oTouch, 0);
    }

    /// <summary>
    /// iIndex is zero-based over touching slots in slot order, not finger order; e.g. with slots 0
    /// and 2 touching, iIndex 1 gives slot 2, and an index past the last gives DEFAULT and false.
    /// </summary>
    public bool GetTouch(out Touch oTouch, int iIndex)
    {
        int index = 0;
        for (; index < TOUCH_MAX; index++)
        {
            if (mTouchStates[index].IsTouch())
            {
                if (iIndex == 0)
                {
                    break;
                }
                iIndex--;
            }
        }

        if (index < TOUCH_MAX)
        {
            return mTouchStates[index].GetTouch(out oTouch);
        }

        oTouch = Touch.DEFAULT;
        return false;
    }

    public bool GetTouchFromFingerID(out Touch oTouch, int iFingerID)
    {
        if (mTouchStateMap.ContainsKey(iFingerID))
        {
            return mTouchStateMap[iFingerID].GetTouch(out oTouch);
        }

        oTouch = Touch.DEFAULT;
        return false;
    }

    /// <summary>
    /// Every other member uses these without null checks, so this must run before them.
    /// </summary>
    protected override void Initialize()
    {
        mTouchStates = new TouchState[TOUCH_MAX];
        mTouchStateMap = new TouchStateDictionary();
        for (int index = 0; index < TOUCH_MAX; index++)
        {
            mTouchStates[index] = new TouchState();
        }
    }

    private void Update()
    {
        // Only tracked slots are reset; free slots already have a false flag, since a slot is
        // released only when it was not updated.
        foreach (TouchState state in mTouchStateMap.Values)
        {
            state.PrepareUpdate();
        }

        // One value is reused for all touches; being a struct, it reaches UpdateTouch as a copy.
        // Unity's deltaPosition is copied, but TouchState computes its own.
        Touch touch = Touch.DEFAULT;
        for (int index = 0; index < Input.touchCount; index++)
        {
            UnityEngine.Touch inputTouch = Input.GetTouch(index);
            touch.FingerID = inputTouch.fingerId;
            touch.Phase = inputTouch.phase;
            touch.Position = inputTouch.position;
            touch.DeltaPosition = inputTouch.deltaPosition;
            UpdateTouch(touch);
        }

        // Removal waits until after the loop because a Dictionary cannot change while it is
        // enumerated; TOUCH_MAX entries suffice since each map entry is a distinct slot.
        int[] releasedFingerIDs = new int[TOUCH_MAX];
        int releasedCount = 0;
        foreach (TouchState state in mTouchStateMap.Values)
        {
            if (!state.FinishUpdate())
            {
                releasedFingerIDs[releasedCount] = state.GetFingerID();
                releasedCount++;
            }
        }

        for (int index = 0; index < releasedCount; index++)
        {
            mTouchStateMap.Remove(releasedFingerIDs[index]);
        }
    }

    private void UpdateTouch(Touch iTouch)
    {
        if (mTouchStateMap.ContainsKey(iTouch.FingerID))
        {
            mTouchStateMap[iTouch.FingerID].Update(iTouch);
        }
        else
        {
            // A new finger takes the first free slot; with none free the touch is ignored and
            // never enters the map.
            for (int index = 0; index < TOUCH_MAX; index++)
            {
                if (!mTouchStates[index].IsTouch())
                {
                    mTouchStates[index].Update(iTouch);
                    mTouchStateMap.Add(iTouch.FingerID, mTouchStates[index]);
                    break;
                }
            }
        }
    }

    [Serializable]
    public class Parameters
    {
    }

    public struct Touch
    {
        /// <summary>
        /// Finger -1 and Canceled mark the value returned when no touch is found.
        /// </summary>
        public static readonly Touch DEFAULT = new Touch(-1, TouchPhase.Canceled, Vector2.zero, Vector2.zero);

        public int FingerID;
        public TouchPhase Phase;
        public Vector2 Position;
        public Vector2 DeltaPosition;

        public Touch(int iFingerID, TouchPhase iPhase, Vector2 iPosition, Vector2 iDeltaPosition)
        {
            FingerID = iFingerID;
            Phase = iPhase;
            Position = iPosition;
            DeltaPosition = iDeltaPosition;
        }
    }

    [Serializable]
    private class TouchStateDictionary : Dictionary<int, TouchState>
    {
    }

    [Serializable]
    private class TouchState
    {
        /// <summary>
        /// Set once the slot is updated this frame; a second report in the same frame is ignored.
        /// </summary>
        private bool mIsUpdate;
        private bool mIsTouch;
        private Touch mTouch;

        public TouchState()
        {
            mIsUpdate = false;
            mIsTouch = false;
            mTouch = Touch.DEFAULT;
        }

        public int GetFingerID()
        {
            return mTouch.FingerID;
        }

        public bool IsTouch()
        {
            return mIsTouch;
        }

        public bool GetTouch(out Touch oTouch)
        {
            oTouch = mTouch;
            return mIsTouch;
        }

        public void PrepareUpdate()
        {
            mIsUpdate = false;
        }

        public void Update(Touch iTouch)
        {
            if (mIsUpdate)
            {
                return;
            }

            // A first report always becomes Began with zero delta, whatever phase Unity gave.
            if (!mIsTouch)
            {
                mIsTouch = true;
                mTouch = iTouch;
                mTouch.Phase = TouchPhase.Began;
                mTouch.DeltaPosition = Vector2.zero;
            }
            else
            {
                // A report for another finger does not change a slot that is already touching.
                if (iTouch.FingerID != mTouch.FingerID)
                {
                    return;
                }

                // E.g. a move from (10,10) to (13,10) gives delta (3,0) and Moved, and the same
                // position gives Stationary; only Unity's Ended passes through, so Canceled is not
                // treated as an end.
                mTouch.DeltaPosition = iTouch.Position - mTouch.Position;
                mTouch.Position = iTouch.Position;
                if (iTouch.Phase == TouchPhase.Ended)
                {
                    mTouch.Phase = TouchPhase.Ended;
                }
                else if (mTouch.DeltaPosition == Vector2.zero)
                {
                    mTouch.Phase = TouchPhase.Stationary;
                }
                else
                {
                    mTouch.Phase = TouchPhase.Moved;
                }
            }

            mIsUpdate = true;
        }

        public bool FinishUpdate()
        {
            // Trace of a finger seen as Moved that then vanishes: on the first frame without it,
            // the phase becomes Ended and true keeps it mapped; on the next, Ended leads to
            // release and false removes it.
            if (!mIsUpdate && mIsTouch)
            {
                if (mTouch.Phase == TouchPhase.Ended)
                {
                    mIsTouch = false;
                    int fingerID = mTouch.FingerID;
                    mTouch = Touch.DEFAULT;
                    // The finger ID is kept because Update reads it after this returns false, to
                    // remove the map entry.
                    mTouch.FingerID = fingerID;
                }
                else
                {
                    mTouch.Phase = TouchPhase.Ended;
                    mTouch.DeltaPosition = Vector2.zero;
                }
            }
            return mIsTouch;
        }
    }
}
