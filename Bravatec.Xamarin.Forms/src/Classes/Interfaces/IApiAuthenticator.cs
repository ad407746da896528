/*
 * Declares authentication from a username, password and optional expired token, returning an
 * AuthenticationToken.
 */
using Bravatec.Core.Models.Api;

namespace Bravatec.Xamarin.Forms.Classes.Interfaces
{
    public interface IApiAuthenticator
    {
        AuthenticationToken Authenticate(string username, string password, string expiredToken = null);
    }
}
