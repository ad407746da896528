/*
 * Checks that each library exception takes its code, HTTP status and message from its constructor
 * arguments, and that GenerateException builds the exception class named in the details. Table
 * supplies one factory per case, so each exception is constructed inside its own test run.
 */
using System;
using System.Net;
using Bravatec.Core.Enums;
using Bravatec.Core.Enums.Api;
using Bravatec.Core.Exceptions;
using Bravatec.Core.Exceptions.Api;
using Bravatec.Core.Exceptions.Api.Account;
using Bravatec.Core.Exceptions.Api.RestauranTrak;
using Bravatec.Core.Models.Sql;
using Xunit;
using ApplicationException = Bravatec.Core.Exceptions.Api.Account.ApplicationException;

namespace Tests.Core
{
    public class ExceptionTests
    {
        /// <summary>
        /// Status depends on the class and sometimes on the code: UserException gives 404 for
        /// NotFound but 400 for Locked, and TokenException gives 403 for Forbidden but 401
        /// otherwise; a message argument replaces the default text.
        /// </summary>
        public static TheoryData<Func<BaseException>, ExceptionCode, HttpStatusCode, string> Table()
        {
            // Default text built from the code name when no message is given, matched exactly as
            // the library writes it.
            const string locked = "Exception with code 'Locked' occured";
            return new TheoryData<Func<BaseException>, ExceptionCode, HttpStatusCode, string>
            {
                { () => new ApplicationException(ExceptionCode.Locked), ExceptionCode.Locked, HttpStatusCode.Forbidden, locked },
                { () => new AuthenticationException(ExceptionCode.InvalidCredentials, "m"), ExceptionCode.InvalidCredentials, HttpStatusCode.Forbidden, "m" },
                { () => new AuthorizationException(ExceptionCode.Locked), ExceptionCode.Locked, HttpStatusCode.Unauthorized, locked },
                { () => new UserException(ExceptionCode.NotFound), ExceptionCode.NotFound, HttpStatusCode.NotFound, "Exception with code 'NotFound' occured" },
                { () => new UserException(ExceptionCode.Locked), ExceptionCode.Locked, HttpStatusCode.BadRequest, locked },
                { () => new ApiRequestFailedException("/m", CallType.GET), ExceptionCode.Failure, HttpStatusCode.BadRequest, "Api GET Request Failed for Method '/m'.\nData Object: \nCallback: " },
                { () => new CallFailedException(), ExceptionCode.Failure, HttpStatusCode.BadRequest, "Exception with code 'Failure' occured" },
                { () => new DataException(ExceptionCode.NoData), ExceptionCode.NoData, HttpStatusCode.NotFound, "No data has been sent" },
                { () => new DataException(ExceptionCode.Invalid, "m"), ExceptionCode.Invalid, HttpStatusCode.BadRequest, "m" },
                { () => new EmailAddressFormatException(ExceptionCode.Locked), ExceptionCode.Locked, HttpStatusCode.BadRequest, locked },
                { () => new GrantAccessException(ExceptionCode.Locked), ExceptionCode.Locked, HttpStatusCode.BadRequest, locked },
                { () => new PasswordCreationException(ExceptionCode.Locked), ExceptionCode.Locked, HttpStatusCode.BadRequest, locked },
                { () => new PasswordFormatException(ExceptionCode.Locked), ExceptionCode.Locked, HttpStatusCode.BadRequest, locked },
                { () => new UserCreationException(ExceptionCode.Locked), ExceptionCode.Locked, HttpStatusCode.BadRequest, locked },
                { () => new TokenException(ExceptionCode.Invalid), ExceptionCode.Invalid, HttpStatusCode.Unauthorized, "Supplied token is invalid" },
                { () => new TokenException(ExceptionCode.Expired), ExceptionCode.Expired, HttpStatusCode.Unauthorized, "Supplied token has expired" },
                { () => new TokenException(ExceptionCode.Forbidden), ExceptionCode.Forbidden, HttpStatusCode.Forbidden, "Token Exception - Forbidden" },
                { () => new InvalidArgumentException(), ExceptionCode.Unknown, HttpStatusCode.BadRequest, "Invalid Argument - Unknown" },
                { () => new InvalidArgumentException(ExceptionCode.OutOfRange, "size", 0, "m"), ExceptionCode.OutOfRange, HttpStatusCode.BadRequest, "m" },
                { () => new InvalidModelFieldException(typeof(DetailResult), "Id", "no"), ExceptionCode.Invalid, HttpStatusCode.BadRequest, "Cannot set 'Id' in 'DetailResult' because no" },
                { () => new InvalidTypeException("T", "A", "no"), ExceptionCode.Invalid, HttpStatusCode.BadRequest, "Type 'A' is not valid for type 'T' because no" },
                { () => new ResourceException(ExceptionCode.NotFound), ExceptionCode.NotFound, HttpStatusCode.NotFound, "Resource not found" },
                { () => new ResourceException(ExceptionCode.Invalid, "m"), ExceptionCode.Invalid, HttpStatusCode.BadRequest, "m" },
            };
        }

        // J6
        [Theory]
        [MemberData(nameof(Table))]
        public void EachExceptionCarriesItsCodeStatusAndMessage(Func<BaseException> make, ExceptionCode code, HttpStatusCode status, string message)
        {
            var e = make();

            Assert.Equal(code, e.Code);
            Assert.Equal(status, e.StatusCode);
            Assert.Equal(message, e.Message);
        }

        [Fact]
        public void GenerateExceptionAttachesDataOnlyToResolvedLibraryExceptions()
        {
            // The type name resolves in the library, so a TokenException is built from the code,
            // with Data kept as Related.
            var typed = new ExceptionDetails { Code = ExceptionCode.Expired, Type = "Bravatec.Core.Exceptions.Api.TokenException, Bravatec.Core", Data = 3 }.GenerateException();
            var unresolved = new ExceptionDetails { Code = ExceptionCode.Expired, Type = "No.Such.Type", Data = 3 }.GenerateException();

            var token = Assert.IsType<TokenException>(typed);
            Assert.Equal("Supplied token has expired", token.Message);
            Assert.Equal(3, token.Related);
            // An unknown type name yields exactly Exception, not a subclass.
            Assert.Equal(typeof(Exception), unresolved.GetType());
        }
    }
}
