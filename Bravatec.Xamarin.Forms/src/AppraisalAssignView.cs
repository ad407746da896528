/*
 * Holds one appraisal assignment as public fields (dates, ids and display strings) with no logic
 * of its own. Assigning a field runs no code, so setting these values raises no change
 * notification.
 */
using System;
using Bravatec.Core.Models;

namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// Appraisal assignment record with participant ids, dates and display text. The nullable
    /// fields may be absent.
    /// </summary>
    public class AppraisalAssignView : NotifyChangedProperty
    {
        public DateTime? AssignDate;

        public DateTime? CompleteDate;

        public DateTime? MeetingDate;

        public DateTime? ArchivedDate;

        /// <summary>
        /// These ids are non-nullable, so an unset one reads as 0, while the int? fields below read
        /// as null.
        /// </summary>
        public int AppraisalId;

        public int AppraisalAssignId;

        public int EmployeeMultiUserId;

        public int ManagerMultiUserId;

        public int MultiId;

        public int EmployeeMultiId;

        public int ManagerAnswerMuid;

        public int? EmployeePositionId;

        public int? EmployeeSiteId;

        public int? EmployeeDivisionId;

        public int? ManagerPositionId;

        public int? LineManagerMultiUserId;

        public int? LineManComments;
        public int? AppraisalEnded;

        public int? ArchivedById;

        /// <summary>
        /// The strings have no initializer and stay null until set.
        /// </summary>
        public string Title;

        public string Introduction;

        public string Employee;
        public string Manager;

        public string AppraisalStatus;

        public string LineManager;

        public string IntroVideoUrl;

        public string MeetingLocation;

        public string AppraisalTerm;
    }
}
