/// <summary>
/// Empty marker attribute whose constructor accepts a type and stores nothing.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute {
    public MonoPInvokeCallbackAttribute(System.Type type) {
    }
}
