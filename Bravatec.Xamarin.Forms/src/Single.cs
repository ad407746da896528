/*
 * Holds one person's profile and login data: name parts, a three-line address with town, county
 * and postcode, day, evening and mobile phones, email, user name, reminder question and answer,
 * Password, Password_Hash and Salt. Nullable dates cover creation, amendment, last login and
 * lockout, and MPS, TPS, EPS, SMSPS and FPS are nullable booleans. Inside this namespace the
 * unqualified name Single means this class, not System.Single, though the float keyword is
 * unaffected.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class Single
    {
        public Boolean? MPS;
        public Boolean? TPS;
        public Boolean? EPS;
        public Boolean? SMSPS;
        public Boolean? FPS;
        public DateTime? CreateDate;
        public DateTime? AmendDate;
        public DateTime? LastLogin;
        public DateTime? LockoutDateTime;
        public Int32 SingleId;
        public Int32? CreateId;
        public Int32? AmendId;
        public Int32? Active;
        public Int32? SourceId;
        public Int32? FailedLoginCount;
        public String Title;
        public String Firstname;
        public String Initials;
        public String MiddleName;
        public String Surname;
        public String Address1;
        public String Address2;
        public String Address3;
        public String Town;
        public String County;
        public String Postcode;
        public String TelephoneDay;
        public String TelephoneEvening;
        public String Mobile;
        public String Email;
        public String UserName;
        public String Password;
        public String ReminderQuestion;
        public String ReminderAnswer;
        public String Password_Hash;
        public String Salt;
        public Single()
        {
        }
    }
}
