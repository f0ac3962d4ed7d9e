/*
 * Connects a game-service sign-in and achievement interface to a Java activity through raw JNI
 * calls. Initialize finds the activity class, reads its static sInstance field, holds that object
 * with a global reference and caches five method IDs. Each public method checks mIsInitialize
 * first and returns false until that lookup has run. Terminate deletes the reference and zeroes
 * every handle, and Initialize calls it first, so Awake/OnSetupActivity and
 * OnDestroy/OnDestroyActivity can pair up repeatedly. The three sign-in handlers only forward to
 * the static events on ST_GameCenter.
 */
using System;
using UnityEngine;

public class ST_GameCenter_Android : MonoBehaviour, ST_IGameCenter
{
    private const string ACTIVITY_PACKAGE = "com/summer/time/studio/STFramework/Unity";
    private const string ACTIVITY_CLASS_NAME = "UnityGameActivity";

    /// <summary>
    /// Set true only at the end of Initialize, after the activity class was found; Terminate clears
    /// it before zeroing the handles.
    /// </summary>
    private bool mIsInitialize;
    /// <summary>
    /// Global reference owned by this component; it is deleted only in Terminate.
    /// </summary>
    private IntPtr mReference_Activity;
    /// <summary>
    /// Method IDs are fetched once in Initialize and belong to that activity class; Terminate
    /// zeroes all of them.
    /// </summary>
    private IntPtr mFunction_IsSignedIn;
    private IntPtr mFunction_BeginUserInitiatedSignIn;
    private IntPtr mFunction_SignOut;
    private IntPtr mFunction_ShowAchievements;
    private IntPtr mFunction_ReportAchievement;

    public bool IsLogin()
    {
        ST_Debug.LogDebug("### ST_GameCenter_Android.IsLogin called.");
        if (!mIsInitialize)
        {
            return false;
        }
        // The Java side is asked on every call; no sign-in state is cached here.
        return AndroidJNI.CallBooleanMethod(mReference_Activity, mFunction_IsSignedIn, ST_JNIUtility.NO_PARAMS);
    }

    public bool Login()
    {
        ST_Debug.LogDebug("### ST_GameCenter_Android.Login called.");
        if (!mIsInitialize)
        {
            return false;
        }
        if (IsLogin())
        {
            return true;
        }
        // This only starts the sign-in, so true means the request went out, not that the user is
        // signed in; the outcome is not awaited here.
        AndroidJNI.CallVoidMethod(mReference_Activity, mFunction_BeginUserInitiatedSignIn, ST_JNIUtility.NO_PARAMS);
        return true;
    }

    public bool Logout()
    {
        ST_Debug.LogDebug("### ST_GameCenter_Android.Logout called.");
        if (!mIsInitialize)
        {
            return false;
        }
        // Being signed out already counts as success, so SignOut is called only while signed in.
        if (!IsLogin())
        {
            return true;
        }
        AndroidJNI.CallVoidMethod(mReference_Activity, mFunction_SignOut, ST_JNIUtility.NO_PARAMS);
        return true;
    }

    public bool ReportAchievement(string iAchievementID, double iProgress)
    {
        ST_Debug.LogDebug("### ST_GameCenter_Android.ReportAchievement called. iAchievementID=" + iAchievementID + " iProgress=" + iProgress);
        if (!mIsInitialize)
        {
            return false;
        }
        // Reporting needs a signed-in user; otherwise false is returned and nothing is sent or
        // queued.
        if (!IsLogin())
        {
            return false;
        }
        // MakeParams puts the string into a new Java string and the double into the d slot, in the
        // order of the (Ljava/lang/String;D)V signature looked up in Initialize, so the two must
        // stay in step.
        AndroidJNI.CallVoidMethod(mReference_Activity, mFunction_ReportAchievement, ST_JNIUtility.MakeParams(iAchievementID, iProgress));
        return true;
    }

    public bool ShowAchievements()
    {
        ST_Debug.LogDebug("### ST_GameCenter_Android.ShowAchievements called.");
        if (!mIsInitialize)
        {
            return false;
        }
        if (!IsLogin())
        {
            return false;
        }
        AndroidJNI.CallVoidMethod(mReference_Activity, mFunction_ShowAchievements, ST_JNIUtility.NO_PARAMS);
        return true;
    }

    /// <summary>
    /// The string argument is ignored; this handler and the two after it each raise one
    /// ST_GameCenter event.
    /// </summary>
    private void OnSignInSucceeded(string iDummy)
    {
        ST_Debug.LogDebug("### ST_GameCenter_Android.OnSignInSucceeded called.");
        ST_GameCenter.SignInSucceededEvent.Invoke();
    }

    private void OnSignInFailed(string iDummy)
    {
        ST_Debug.LogDebug("### ST_GameCenter_Android.OnSignInFailed called.");
        ST_GameCenter.SignInFailedEvent.Invoke();
    }

    private void OnSignOut(string iDummy)
    {
        ST_Debug.LogDebug("### ST_GameCenter_Android.OnSignOut called.");
        ST_GameCenter.SignOutEvent.Invoke();
    }

    private void Initialize()
    {
        ST_Debug.LogDebug("### ST_GameCenter_Android.Initialize called.");
        // Releasing any earlier reference first lets Initialize run again without leaving the old
        // global reference alive.
        Terminate();

        string className = ST_JNIUtility.CombinePackage(ACTIVITY_PACKAGE, ACTIVITY_CLASS_NAME);
        IntPtr activityClass = ST_JNIUtility.GetClass(className);
        // A missing class leaves mIsInitialize false, so every public method keeps returning
        // false.
        if (activityClass == IntPtr.Zero)
        {
            return;
        }

        // The field's type signature is the activity class itself, e.g. a class name "pkg/Name"
        // gives "Lpkg/Name;".
        IntPtr instanceField = AndroidJNI.GetStaticFieldID(activityClass, "sInstance", ST_JNISignature.Class(className));
        IntPtr instance = AndroidJNI.GetStaticObjectField(activityClass, instanceField);
        // The local reference from GetStaticObjectField is only valid briefly, while a global
        // reference stays usable across later calls until DeleteGlobalRef.
        mReference_Activity = AndroidJNI.NewGlobalRef(instance);

        // Function(BOOL) gives "()Z" and Function(VOID) gives "()V"; each signature must match the
        // Java method exactly for GetMethodID to find it.
        mFunction_IsSignedIn = AndroidJNI.GetMethodID(activityClass, "IsSignedIn", ST_JNISignature.Function(ST_JNISignature.BOOL));
        mFunction_BeginUserInitiatedSignIn = AndroidJNI.GetMethodID(activityClass, "BeginUserInitiatedSignIn", ST_JNISignature.Function(ST_JNISignature.VOID));
        mFunction_SignOut = AndroidJNI.GetMethodID(activityClass, "SignOut", ST_JNISignature.Function(ST_JNISignature.VOID));
        mFunction_ReportAchievement = AndroidJNI.GetMethodID(activityClass, "ReportAchievement", ST_JNISignature.Function(ST_JNISignature.VOID, ST_JNISignature.STRING, ST_JNISignature.DOUBLE));
        mFunction_ShowAchievements = AndroidJNI.GetMethodID(activityClass, "ShowAchievements", ST_JNISignature.Function(ST_JNISignature.VOID));

        mIsInitialize = true;
    }

    private void Terminate()
    {
        ST_Debug.LogDebug("### ST_GameCenter_Android.Terminate called.");
        mIsInitialize = false;
        // The global reference taken in Initialize is released, so the activity is not pinned.
        if (mReference_Activity != IntPtr.Zero)
        {
            AndroidJNI.DeleteGlobalRef(mReference_Activity);
        }
        mReference_Activity = IntPtr.Zero;
        mFunction_IsSignedIn = IntPtr.Zero;
        mFunction_BeginUserInitiatedSignIn = IntPtr.Zero;
        mFunction_SignOut = IntPtr.Zero;
        mFunction_ReportAchievement = IntPtr.Zero;
        mFunction_ShowAchievements = IntPtr.Zero;
    }

    private void Awake()
    {
        Initialize();
    }

    private void OnDestroy()
    {
        Terminate();
    }

    private void OnSetupActivity()
    {
        Initialize();
    }

    private void OnDestroyActivity()
    {
        Terminate();
    }
}
