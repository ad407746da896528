namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// HTTP methods, including PATCH, named in uppercase.
    /// </summary>
    public enum RequestMethod
    {
        GET,
        POST,
        PUT,
        PATCH,
        DELETE
    };
}
