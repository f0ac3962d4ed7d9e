/// <summary>
/// Builds JNI type signature strings: one-letter codes for primitives, Class and Array for
/// reference types, and Function for a method's argument list followed by its return type.
/// </summary>
public class ST_JNISignature
{
    public const string VOID = "V";
    public const string BOOL = "Z";
    public const string BYTE = "B";
    public const string CHAR = "C";
    public const string SHORT = "S";
    public const string INT = "I";
    public const string LONG = "J";
    public const string FLOAT = "F";
    public const string DOUBLE = "D";
    public const string STRING = "Ljava/lang/String;";

    private const string CLASS = "L{0};";
    private const string ARRAY = "[{0}";
    private const string FUNCTION = "({0}){1}";

    /// <summary>
    /// E.g. Class("java/lang/Object") gives "Ljava/lang/Object;".
    /// </summary>
    public static string Class(string iClassName)
    {
        return string.Format(CLASS, iClassName);
    }

    /// <summary>
    /// E.g. Array(INT) gives "[I", and Array(Array(INT)) gives "[[I".
    /// </summary>
    public static string Array(string iSignature)
    {
        return string.Format(ARRAY, iSignature);
    }

    /// <summary>
    /// Arguments are joined with no separator, e.g. Function(INT, STRING, INT) gives
    /// "(Ljava/lang/String;I)I", and no arguments give "()V".
    /// </summary>
    public static string Function(string iReturn, params string[] iArguments)
    {
        string arguments = string.Empty;
        for (int index = 0; index < iArguments.Length; index++)
        {
            arguments += iArguments[index];
        }
        return string.Format(FUNCTION, arguments, iReturn);
    }
}
