using System.Reflection;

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
}
