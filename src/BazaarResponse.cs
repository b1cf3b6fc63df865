/// <summary>
/// Base result of a billing call: a success flag and an optional message, both set once by the
/// constructors and read-only from outside.
/// </summary>
public abstract class BazaarResponse
{
    private string _message;

    protected BazaarResponse(string message, bool successful)
    {
        Message = message;
        Successful = successful;
    }

    protected BazaarResponse(bool successful) : this(null, successful)
    {
    }

    public bool Successful { get; private set; }

    public string Message
    {
        get { return _message; }
        private set { _message = value; }
    }
}
