// Stand-in for the Unity engine (host): raw JNI calls reaching the stand-in Java activities of stubs/Device.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct jvalue
	{
		public bool z; public byte b; public char c; public short s; public int i; public long j; public float f; public double d; public IntPtr l;
	}

	public static class AndroidJNI
	{
		static readonly Type[] classes = { typeof(UnityPlayerNativeActivity), typeof(UnityGameActivity), typeof(UnityPurchaseActivity) };
		static readonly List<object> refs = new List<object> { null };
		static readonly Dictionary<object, int> ids = new Dictionary<object, int>();
		static bool pending;

		static IntPtr Ref(object o)
		{
			if (o == null) return IntPtr.Zero;
			if (!ids.TryGetValue(o, out int id)) { id = refs.Count; refs.Add(o); ids[o] = id; }
			return (IntPtr)id;
		}

		static void Check() { if (pending) throw new InvalidOperationException("JNI call with a pending Java exception"); }
		static object Get(IntPtr h) { Check(); return refs[(int)h]; }

		// A lookup that finds nothing leaves a pending exception, as the VM does.
		static IntPtr Found(object o) { pending = o == null; return Ref(o); }

		public static IntPtr FindClass(string name)
		{
			Check();
			// Only the part after the last slash or dot is matched against the simple names of the
			// listed classes; JNI resolves the full class path.
			string last = name.Substring(name.LastIndexOfAny(new[] { '/', '.' }) + 1);
			return Found(Array.Find(classes, c => c.Name == last));
		}

		public static void ExceptionClear() { pending = false; }
		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return Found(((Type)Get(clazz)).GetField(name, BindingFlags.Public | BindingFlags.Static)); }
		public static IntPtr GetStaticObjectField(IntPtr clazz, IntPtr fieldID) { return Ref(((FieldInfo)Get(fieldID)).GetValue(null)); }
		/// <summary>
		/// This returns the same handle, and DeleteGlobalRef frees nothing; in JNI, NewGlobalRef
		/// makes a new reference that must later be deleted.
		/// </summary>
		public static IntPtr NewGlobalRef(IntPtr obj) { Get(obj); return obj; }
		public static void DeleteGlobalRef(IntPtr globalRef) { Get(globalRef); }
		/// <summary>
		/// The signature is ignored, and the method is looked up by name alone; JNI resolves a
		/// method by both its name and its signature.
		/// </summary>
		public static IntPtr GetMethodID(IntPtr clazz, string name, string sig) { return Found(((Type)Get(clazz)).GetMethod(name)); }
		public static IntPtr NewStringUTF(string bytes) { Check(); return Ref(bytes); }
		public static void CallVoidMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { Call(obj, methodID, args); }
		public static bool CallBooleanMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { return (bool)Call(obj, methodID, args); }

		static object Call(IntPtr obj, IntPtr methodID, jvalue[] args)
		{
			object target = Get(obj);
			MethodInfo method = (MethodInfo)Get(methodID);
			if (target == null || method == null) throw new NullReferenceException("JNI call on a null object or method ID");
			ParameterInfo[] ps = method.GetParameters();
			object[] values = new object[ps.Length];
			for (int k = 0; k < ps.Length; k++) values[k] = Arg(ps[k].ParameterType, args[k]);
			return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, values, null);
		}

		static object Arg(Type t, jvalue v)
		{
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.Boolean: return v.z;
				case TypeCode.Byte: return v.b;
				case TypeCode.Char: return v.c;
				case TypeCode.Int16: return v.s;
				case TypeCode.Int32: return v.i;
				case TypeCode.Int64: return v.j;
				case TypeCode.Single: return v.f;
				case TypeCode.Double: return v.d;
				default: return Get(v.l);
			}
		}
	}
}
