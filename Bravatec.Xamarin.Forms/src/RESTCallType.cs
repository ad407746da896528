namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// HTTP verbs for REST calls; PATCH is not included.
    /// </summary>
    public enum RESTCallType
    {
        Get,
        Post,
        Put,
        Delete
    }
}
