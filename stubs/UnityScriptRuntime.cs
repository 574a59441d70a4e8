// Stand-in for the runtime helpers of Boo and UnityScript that scripts converted from UnityScript
// call (Boo.Lang.Runtime, UnityScript.Lang): late-bound property sets and calls, by reflection.
// Not their code.
using System;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static void SetProperty(object target, string name, object value) { target.GetType().GetProperty(name).SetValue(target, value); }
		public static bool UnboxBoolean(object value) { return (bool)value; }
	}
}

namespace UnityScript.Lang {
	public static class UnityRuntimeServices {
		/// <summary>Calls an instance method by name, or a static one when the target is a Type.</summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType) {
			Type type = target as Type ?? target.GetType();
			MethodInfo m = type.GetMethod(name, args.Select(a => a.GetType()).ToArray());
			return m.Invoke(m.IsStatic ? null : target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
