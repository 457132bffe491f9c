using System;
using System.Reflection;
using System.Reflection.Emit;

/// <summary>
/// Reaches the forms' private handlers and controls, so that tests go through them as a click
/// would.
/// </summary>
internal static class Reflect
{
    private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, ANY).GetValue(target);
    }

    public static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, ANY).Invoke(target, args);
    }

    /// <summary>
    /// The value of a pointer field. Mono's FieldInfo.GetValue boxes a wrong address for
    /// pointers, so the field is loaded by a small method of its own.
    /// </summary>
    public static IntPtr Address(object target, string field)
    {
        DynamicMethod load = new DynamicMethod(field, typeof(IntPtr), new[] { typeof(object) }, typeof(Reflect), true);
        ILGenerator il = load.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldfld, target.GetType().GetField(field, ANY));
        il.Emit(OpCodes.Ret);
        return (IntPtr)load.Invoke(null, new[] { target });
    }
}
