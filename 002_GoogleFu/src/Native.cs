/*
 * Connects the game to its Android activity through JNI. Initialize finds the activity class,
 * keeps a global reference to that class's static sInstance object and caches the method IDs of
 * four argument-free void methods. The public calls then invoke those methods on that reference.
 * They pass the cached pointers as they are, so Initialize must have succeeded first. Two static
 * flags record whether setup completed and whether a full-screen ad is showing. Each change of the
 * ad flag is followed by Game's UpdateAds.
 */
using UnityEngine;
using System;

public class Native : ST_Singleton<Native>
{
    private const string ACTIVITY_PACKAGE = "com/summer/time/studio/TrollOfImpact";
    private const string ACTIVITY_CLASS_NAME = "UnityPlayerNativeActivity";

    /// <summary>
    /// Argument array shared by all the argument-free calls; it holds one default jvalue rather
    /// than being empty.
    /// </summary>
    private static readonly jvalue[] NO_PARAMS = new jvalue[] { new jvalue() };

    /// <summary>
    /// True only after a complete Initialize; cleared again by OnDestroyActivity.
    /// </summary>
    private static bool mIsInitialize;
    /// <summary>
    /// Set by ShowFullScreenAds and cleared by OnFinishFullScreenAds; Game can read it through
    /// IsFullScreenAds.
    /// </summary>
    private static bool mIsFullScreenAds;

    public static bool IsInitialize()      { return mIsInitialize; }
    public static bool IsFullScreenAds()   { return mIsFullScreenAds; }

    /// <summary>
    /// Global reference to the activity's sInstance; it stays valid until the next Initialize
    /// deletes it.
    /// </summary>
    private static IntPtr mReference_Activity = IntPtr.Zero;
    /// <summary>
    /// Method IDs on the activity class; they stay zero if the class lookup fails.
    /// </summary>
    private static IntPtr mFunction_OpenReview = IntPtr.Zero;
    private static IntPtr mFunction_InitializeBanner = IntPtr.Zero;
    private static IntPtr mFunction_TerminateBanner = IntPtr.Zero;
    private static IntPtr mFunction_ShowFullScreenAds = IntPtr.Zero;

    public void OpenReview()   { AndroidJNI.CallVoidMethod(mReference_Activity, mFunction_OpenReview, NO_PARAMS); }

    public static void InitializeBanner()   { AndroidJNI.CallVoidMethod(mReference_Activity, mFunction_InitializeBanner, NO_PARAMS); }
    public static void TerminateBanner()   { AndroidJNI.CallVoidMethod(mReference_Activity, mFunction_TerminateBanner, NO_PARAMS); }
    /// <summary>
    /// The flag is set and UpdateAds runs before the Java method is called, so Game already sees
    /// the ad as showing.
    /// </summary>
    public static void ShowFullScreenAds()   { mIsFullScreenAds = true; Game.GetInstance().UpdateAds(); AndroidJNI.CallVoidMethod(mReference_Activity, mFunction_ShowFullScreenAds, NO_PARAMS); }

    protected override void Initialize()
    {
        // Flags are reset first so that an early return on a missing class leaves IsInitialize
        // false.
        mIsInitialize = false;
        mIsFullScreenAds = false;

        // A reference from an earlier activity is released before it is replaced.
        if (mReference_Activity != IntPtr.Zero) AndroidJNI.DeleteGlobalRef(mReference_Activity);
        mReference_Activity = IntPtr.Zero;
        mFunction_OpenReview = IntPtr.Zero;
        mFunction_InitializeBanner = IntPtr.Zero;
        mFunction_TerminateBanner = IntPtr.Zero;
        mFunction_ShowFullScreenAds = IntPtr.Zero;

        // Joins package and class with a slash, the form FindClass expects.
        string classNameActivity = CombinePackage(ACTIVITY_PACKAGE, ACTIVITY_CLASS_NAME);

        IntPtr claz = AndroidJNI.FindClass(classNameActivity);
        // On a missing class, FindClass leaves a Java exception pending; it is cleared so later
        // JNI calls can run, and the method returns with every pointer zero.
        if (IntPtr.Equals(IntPtr.Zero, claz))
        {
            Debug.LogError(string.Format("Class \"{0}\" is not found.", classNameActivity));
            AndroidJNI.ExceptionClear();
            return;
        }

        // The field signature is built from the activity's own class name, so sInstance must be of
        // that class. The local reference is promoted to a global one so it outlives this call.
        IntPtr fieldID = AndroidJNI.GetStaticFieldID(claz, "sInstance", ST_JNISignature.Class(classNameActivity));
        IntPtr local = AndroidJNI.GetStaticObjectField(claz, fieldID);
        mReference_Activity = AndroidJNI.NewGlobalRef(local);

        // Each method is looked up with the signature from ST_JNISignature.Function("V"), matching
        // the argument-free NO_PARAMS calls.
        mFunction_OpenReview = AndroidJNI.GetMethodID(claz, "OpenReview", ST_JNISignature.Function("V"));
        mFunction_InitializeBanner = AndroidJNI.GetMethodID(claz, "InitializeBanner", ST_JNISignature.Function("V"));
        mFunction_TerminateBanner = AndroidJNI.GetMethodID(claz, "TerminateBanner", ST_JNISignature.Function("V"));
        mFunction_ShowFullScreenAds = AndroidJNI.GetMethodID(claz, "ShowFullScreenAds", ST_JNISignature.Function("V"));

        mIsInitialize = true;
    }

    /// <summary>
    /// Rebinds to the current activity: Initialize releases the old global reference and looks
    /// everything up again.
    /// </summary>
    private void OnCreateActivity()
    {
        Initialize();
    }

    /// <summary>
    /// Only clears the flag; the global reference and method IDs are kept until the next
    /// Initialize.
    /// </summary>
    private void OnDestroyActivity()
    {
        mIsInitialize = false;
    }

    /// <summary>
    /// Counterpart of ShowFullScreenAds: clears the flag and lets Game refresh its ads.
    /// </summary>
    private void OnFinishFullScreenAds()
    {
        mIsFullScreenAds = false;
        Game.GetInstance().UpdateAds();
    }

    private static string CombinePackage(string iFirst, string iSecond) { return iFirst + "/" + iSecond; }

    /// <summary>
    /// Fills each jvalue by exact runtime type. For example, (5, "a") gives i = 5 and l = a new
    /// Java string. Any other type must unbox as IntPtr or the cast throws, and a null element
    /// throws at GetType.
    /// </summary>
    private static jvalue[] MakeParams(params object[] iParams)
    {
        jvalue[] xparams = new jvalue[iParams.Length];
        for (int i = 0; i < iParams.Length; i++)
        {
            jvalue xparam = new jvalue();
            object xvalue = iParams[i];

            Type type = xvalue.GetType();

            if (type == typeof(bool)) xparam.z = (bool)xvalue;
            else if (type == typeof(byte)) xparam.b = (byte)xvalue;
            else if (type == typeof(char)) xparam.c = (char)xvalue;
            else if (type == typeof(short)) xparam.s = (short)xvalue;
            else if (type == typeof(int)) xparam.i = (int)xvalue;
            else if (type == typeof(long)) xparam.j = (long)xvalue;
            else if (type == typeof(float)) xparam.f = (float)xvalue;
            else if (type == typeof(double)) xparam.d = (double)xvalue;
            else if (type == typeof(string)) xparam.l = AndroidJNI.NewStringUTF((string)xvalue);
            else xparam.l = (IntPtr)xvalue;

            xparams[i] = xparam;
        }
        return xparams;
    }
}
