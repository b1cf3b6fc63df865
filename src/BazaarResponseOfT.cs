/// <summary>
/// Adds a typed body to the billing result: Error builds a failed result with a message and a null
/// body, and Success builds a successful one with a body and no message.
/// </summary>
public class BazaarResponse<T> : BazaarResponse where T : class
{
    public BazaarResponse(string message, T body, bool successful) : base(message, successful)
    {
        Body = body;
    }

    public BazaarResponse(T body, bool successful) : this(null, body, successful)
    {
    }

    public T Body { get; private set; }

    public static BazaarResponse<T> Error(string message)
    {
        return new BazaarResponse<T>(message, null, false);
    }

    public static BazaarResponse<T> Success(T body)
    {
        return new BazaarResponse<T>(body, successful: true);
    }
}
