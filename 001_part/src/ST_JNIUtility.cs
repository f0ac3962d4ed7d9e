/*
 * JNI helpers: slash-joined class paths, a class lookup that clears the pending Java exception on
 * failure, and packing of boxed C# values into jvalue arrays for the Call*Method functions.
 */
using System;
using UnityEngine;

public class ST_JNIUtility
{
    /// <summary>
    /// Holds one zeroed entry and is passed for "()" methods; JNI reads arguments by the method
    /// signature, so that entry is not read.
    /// </summary>
    public static readonly jvalue[] NO_PARAMS = new jvalue[] { default(jvalue) };

    public static string CombinePackage(string iFirst, string iSecond)
    {
        // E.g. "a/b" and "C" give "a/b/C", the slash form FindClass takes.
        return iFirst + "/" + iSecond;
    }

    public static IntPtr GetClass(string iClass_FullName)
    {
        IntPtr foundClass = AndroidJNI.FindClass(iClass_FullName);
        // A failed FindClass leaves a Java exception pending, and it is cleared so later JNI calls
        // can run; callers get IntPtr.Zero.
        if (foundClass == IntPtr.Zero)
        {
            ST_Debug.LogError("Class \"{0}\" is not found.", iClass_FullName);
            AndroidJNI.ExceptionClear();
        }
        return foundClass;
    }

    /// <summary>
    /// Each value is matched by its exact runtime type, so a boxed int fills i even where the
    /// signature expects J; a null argument throws at GetType. E.g. ("id", 0.5) gives a Java string
    /// in l and 0.5 in d.
    /// </summary>
    public static jvalue[] MakeParams(params object[] iParams)
    {
        jvalue[] values = new jvalue[iParams.Length];
        for (int index = 0; index < iParams.Length; index++)
        {
            jvalue value = new jvalue();
            object param = iParams[index];
            Type type = param.GetType();
            if (type == typeof(bool))
            {
                value.z = (bool)param;
            }
            else if (type == typeof(byte))
            {
                value.b = (byte)param;
            }
            else if (type == typeof(char))
            {
                value.c = (char)param;
            }
            else if (type == typeof(short))
            {
                value.s = (short)param;
            }
            else if (type == typeof(int))
            {
                value.i = (int)param;
            }
            else if (type == typeof(long))
            {
                value.j = (long)param;
            }
            else if (type == typeof(float))
            {
                value.f = (float)param;
            }
            else if (type == typeof(double))
            {
                value.d = (double)param;
            }
            else if (type == typeof(string))
            {
                // A new Java string is created and its reference goes into l.
                value.l = AndroidJNI.NewStringUTF((string)param);
            }
            else
            {
                // Any other type is unboxed as IntPtr, so it must be a boxed IntPtr or the cast
                // throws.
                value.l = (IntPtr)param;
            }
            values[index] = value;
        }
        return values;
    }
}
