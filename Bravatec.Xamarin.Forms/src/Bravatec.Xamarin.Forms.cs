/*
 * Defines the records the app exchanges and displays, and one list cell. The records cover users,
 * companies, sites, surveys, appraisals, authorisations, events, incidents and branding, plus
 * small classes that carry a single id or count. Beyond public fields, the only behaviour is
 * formatted getters on SurveyList, a configuration-row lookup on MultiUser and a decimal-to-int
 * conversion on AuthorisationGroups. ListViewRowWithStatus builds its layout once and takes its
 * title, description, status, colours and trailing gap by binding. Any item it shows must expose
 * TitleText, DescriptionText, SurveyStatus, TextColour, BackgroundColour, DividerColour and
 * Spacing for those bindings to take effect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Newtonsoft.Json;
using Xamarin.Forms.Maps;
using ModernHttpClient;
using PCLStorage;
using Plugin.Media.Abstractions;
using System.Net.Http;
using System.Net.Http.Headers;
using Plugin.Media;
using Xamarin.Forms.Xaml;

namespace Bravatec.Xamarin.Forms
{
	/// <summary>
	/// Authorisation assignment joined with person, group, authoriser and comment details. Ids here
	/// are int, while AuthorisationAssign holds fields of the same names as decimal, so moving
	/// values between the two needs a conversion.
	/// </summary>
	public class AuthorisationsAssign_View
	{
		public int AuthorisationAssignId;
		public int AuthorisationGroupId;
		public int AuthorisationId;
		public int MultiUserId;
		public int MultiId;
		public int? AuthorisedById;
		public int? Protected;
		public int? AllowComments;
		public int? CommentId;
		public int? ManagerMultiUserId;
		public int? AllowGroupComments;
		public int? NA;
		public int? ShowNAOption;
		public int? SiteId;
		public int? GroupDisplayOrder;
		public int? AuthDisplayOrder;
		public string Title;
		public string Firstname;
		public string Surname;
		public string AuthorisationGroup;
		public string AuthorisationDescription;
		public string AuthoriserFirstname;
		public string AuthoriserSurname;
		public DateTime? SelfAuthDate;
		public DateTime? AuthorisedDate;
		public DateTime? CommentDate;
		public string Comments;
		public string EmployeeComments;
		public string Commentor;
		public byte? Is_Parent_Auth;
	}

	/// <summary>
	/// Carries one integer Result. The small result classes that follow use the same shape, each
	/// holding only the id or count it names.
	/// </summary>
	public class GenericIntResult
	{
		public int Result;
	}

	public class GetMultiUserResourcesViewedResult
	{
		public int ResourceId;
	}

	public class InsertUpdateIncidentResult
	{
		public int IncidentId;
	}

	/// <summary>
	/// Coordinates held as doubles. Multi keeps latitude and longitude as nullable decimals
	/// instead, so copying between the two needs a conversion and a null check first.
	/// </summary>
	public class Location
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public double Altitude { get; set; }
	}

	public class MultiUserHasSiteDescendantsResult
	{
		public int HasSiteDescendants;
	}

	public class Recipient
	{
		public int Id { get; set; }
		public string Type { get; set; }
		public string Description { get; set; }
	}

	public class SendMessageAdvancedResult
	{
		public int TotalRecipients;
		public int MessageId;
	}

	/// <summary>
	/// List cell whose whole look comes from bindings. The constructor builds the view tree once,
	/// and every text, colour and the trailing gap come from the bound item, so one cell can be
	/// reused for different rows.
	/// </summary>
	public class ListViewRowWithStatus : ViewCell
	{
		public ListViewRowWithStatus()
		{
			// Title, description and status all bind TextColor to TextColour, so one item property
			// recolours all three texts. The Black set here remains if the binding supplies
			// nothing.
			var title = new Label { TextColor = Color.Black, HorizontalOptions = LayoutOptions.FillAndExpand, FontSize = 13, LineBreakMode = LineBreakMode.TailTruncation };
			title.SetBinding(Label.TextProperty, "TitleText");
			title.SetBinding(Label.TextColorProperty, "TextColour");

			var description = new Label { TextColor = Color.Black, HorizontalOptions = LayoutOptions.FillAndExpand, FontSize = 10, LineBreakMode = LineBreakMode.TailTruncation };

			// Android gets a 9-unit description font here, a 25-unit title row and a 50-unit outer
			// row below. The three platform checks are separate, so each size must be changed
			// where it sits.
			if (Device.OS == TargetPlatform.Android)
			{
				description.FontSize = 9;
			}

			description.SetBinding(Label.TextProperty, "DescriptionText");
			description.SetBinding(Label.TextColorProperty, "TextColour");

			// Row 0 is a fixed 15 units (25 on Android) for the single title line, and row 1 sizes
			// to the description. The fixed row does not grow with its content, so a larger title
			// font needs a taller row.
			var titleDescription = new Grid { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Center, RowSpacing = 0 };
			// Sits at the right end of the stack, after the title/description grid. Its empty
			// initial Text keeps it blank until SurveyStatus supplies a value.
			var statusLabel = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End, Text = "", FontSize = 13 };
			statusLabel.SetBinding(Label.TextProperty, "SurveyStatus");
			statusLabel.SetBinding(Label.TextColorProperty, "TextColour");

			var titleHeight = 15;
			if (Device.OS == TargetPlatform.Android)
			{
				titleHeight = 25;
			}

			titleDescription.RowDefinitions.Add(new RowDefinition { Height = new GridLength(titleHeight, GridUnitType.Absolute) });
			titleDescription.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
			titleDescription.Children.Add(title);
			titleDescription.Children.Add(description, 0, 1);

			// Transparent 10-unit boxes at each end act as inner margins. BackgroundColour
			// therefore fills the full width while the texts stay inset.
			var leftPadding = new BoxView { WidthRequest = 10, BackgroundColor = Color.Transparent };
			var rightPadding = new BoxView { WidthRequest = 10, BackgroundColor = Color.Transparent };

			var internalSectionLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
			internalSectionLayout.Children.Add(leftPadding);
			internalSectionLayout.Children.Add(titleDescription);
			internalSectionLayout.Children.Add(statusLabel);
			internalSectionLayout.Children.Add(rightPadding);
			// The background is bound on this inner stack, not on the outer grid. The spacing row
			// below therefore does not take BackgroundColour.
			internalSectionLayout.SetBinding(StackLayout.BackgroundColorProperty, "BackgroundColour");

			var outerSection = new Grid();
			var heightOuterRow = 40;
			if (Device.OS == TargetPlatform.Android)
			{
				heightOuterRow = 50;
			}

			// Row 0 is a fixed 40 units (50 on Android) and holds both the content stack and the
			// divider. Row 1 takes its height from the item's Spacing, leaving a gap below the
			// divider; Spacing must resolve to a GridLength for that binding to apply.
			outerSection.RowDefinitions.Add(new RowDefinition { Height = new GridLength(heightOuterRow, GridUnitType.Absolute) });

			var spacing = new RowDefinition();
			spacing.SetBinding(RowDefinition.HeightProperty, "Spacing");
			outerSection.RowDefinitions.Add(spacing);

			// Added without a row or column, so this stack and the divider both land in row 0,
			// column 0 and overlap. The divider's 1-unit height and End alignment pin it to the
			// bottom edge of the content.
			outerSection.Children.Add(internalSectionLayout);

			var divider = new BoxView { HeightRequest = 1, VerticalOptions = LayoutOptions.End };
			divider.SetBinding(BoxView.BackgroundColorProperty, "DividerColour");
			outerSection.Children.Add(divider);

			View = outerSection;

		}
	}

	public class CreateEventBookingResult
	{
		public int EventBookingId;
	}

	public class CreateEventCourseResult
	{
		public int EventCourseId;
	}

	public class CreateEventCoursesNamesResult
	{
		public int EventCourseNamesId;
	}

	public class CreateEventVenuesResult
	{
		public int EventVenuesId;
	}



	/// <summary>
	/// Carries the created news item's id together with a recipient count, the same pair of values
	/// that SendMessageAdvancedResult returns.
	/// </summary>
	public class CreateNewsResult
	{
		public int NewsId;

		public int TotalRecipients;
	}

	/// <summary>
	/// Booking with separate manager and organiser stages, each with an approved and a rejected
	/// date. CreateDate is required, and every stage date is nullable, so an unset stage reads as
	/// null.
	/// </summary>
	public class EventPendingBooking
	{
		public int Id;
		public int MultiUserId;
		public int EventCourseId;
		public int ManagerMultiUserId;
		public string EmployeeFirstname;
		public string EmployeeSurname;
		public string ManagerFirstname;
		public string ManagerSurname;
		public DateTime CreateDate;
		public DateTime? ManagerApprovedDate;
		public DateTime? ManagerRejectedDate;
		public DateTime? OrganiserApprovedDate;
		public DateTime? OrganiserRejectedDate;
	}

	/// <summary>
	/// EventDate and EventEndDate are nullable DateTimes, while StartDate is a separate string.
	/// Nothing here keeps them in step. EventLocation is a nested Location object, not flat
	/// coordinates.
	/// </summary>
	public class Events_View
	{
		public int EventCourseId;
		public DateTime? EventDate;
		public DateTime? EventEndDate;
		public string CourseName;
		public int EventTrainerId;
		public string Trainer;
		public int EventVenueId;
		public string Organiser;
		public int? Attendees;
		public DateTime? FinishTime;
		public int? EventOrganiser;
		public int? InviteOnly;
		public int EventCourseNamesId;
		public int MultiId;
		public int EventCourseActive;
		public string VenueName;
		public string Address1;
		public string Address2;
		public string Address3;
		public string Town;
		public string County;
		public string Postcode;
		public Location EventLocation;
		public string CourseType;
		public string ExternalReference;
		public decimal? EventCost;
		public string Agenda;
		public int? MinAttendees;
		public int? MaxAttendees;
		public int? TotalBookings;
		public int? Cancelled;
		public string StartDate;
	}

	/// <summary>
	/// Flat incident record. Many flags are byte? or int? rather than bool, so tests on them
	/// compare numbers and must handle null.
	/// </summary>
	public class Incidents
	{
		public int IncidentId;
		public int MultiUserId;
		public DateTime? IncidentDate;
		public string IncidentTime;
		public string Telephone;
		public string InjuredPartyName;
		public string InjuredPartyAddress;
		public int? InjuredPartyAge;
		public string InjuredPartyGender;
		public DateTime? InjuredPartyDOB;
		public string InjuredPartyRelationship;
		public string InjuredPartyJobTitle;
		public DateTime? DateReported;
		public string ReportedBy;
		public string OffWorkSevenDays;
		public string IncidentLocation;
		public string IncidentType;
		public byte? RiddorReportable;
		public byte? ReportedToAuthorities;
		public string HSEIncidentNumber;
		public byte? Claim;
		public string ExcessOfClaim;
		public string PaidByClient;
		public string KindOfAccident;
		public byte? PhotoProof;
		public byte? RiskAssessment;
		public string IncidentDescription;
		public string Injury;
		public string BodyPartInjured;
		public string TreatmentGiven;
		public string TreatmentDetails;
		public string WitnessDetails;
		public int? Witnesses;
		public string OtherComments;
		public string InjuredPartyTelephone;
		public string InjuredPartyEmail;
		public int? InjuredPartyOffWork;
		public string DirectToHospital;
		public int? Unconscious;
		public int? Rescuscitation;
		public int? HospitalOver24H;
		public string Region;
		public string TypeOfIncident;
		public string OffendingPartyName;
		public string OffendingPartyAddress;
		public int? OffendingPartyAge;
		public string OffendingPartyGender;
		public string OffendingPartyRelationship;
		public string OffendingPartyJobTitle;
		public int? OffendingPartyOffWork;
		public string FuturePrevention;
		public byte? Escalated;
		public string EscalatedName;
		public string SupportCentreNotes;
		public DateTime? NoFurtherActionDate;
		public int? NoFurtherActionUserId;
		public string ReasonForClosure;
		public string ClosureDuration;
		public string Improvements;
		public int? WetDry;
		public int? Lighting;
		public byte? EOReportIssued;
		public byte? EORatingGiven;
		public string EOName;
		public string EOTelephone;
		public string EOEmail;
		public string EOIssuesRaised;
		public string EORatingScore;
		public string ProductName;
		public string ProductCode;
		public string ProductDistributor;
		public string ProductBatchCode;
		public string ProductQuantityAffected;
		public DateTime? ProductUseByDate;
		public DateTime? ProductDeliveryDate;
		public string ProductQualityIssue;
		public string SupplierResponseReceived;
		public byte? ProductReachGuest;
		public decimal? EstimatedLoss;
		public int? Ambulance;
		public string FoodSubstance;
		public string Symptoms;
		public int? PartyAdults;
		public int? PartyChildren;
		public int? IllAdults;
		public int? IllChildren;
		public int? MealsSold;
		public byte? GuestContacted;
		public byte? GP;
		public byte? GPSample;
		public string PubTeamIllnessDesc;
		public byte? PubTeamIllness;
		public string EHInvolvementDesc;
		public byte? EHInvolvement;
		public string CrimeReference;
		public string Weapon;
		public byte? Machines;
		public byte? Injured;
		public string InjuredPartyTitle;
		public string GuestComplaintRefNo;
		public byte? GoodwillGesture;
		public string FHSM;
		public byte? AlarmActivated;
		public int? CCTVRetained;
		public string AllToNotify;
		public byte? Sensitive;
		public string FireCause;
		public byte? FireBrigade;
		public byte? Police;
		public byte? PubClosure;
		public DateTime? PubNotifiedDate;
		public byte? Resolved;
		public byte? BDMNotified;
		public DateTime? CreateDate;
		public int CreateId;
		public int? BDM;
		public int? OM;
		public int? OD;
		public string EnteredBy;
		public string EnteredByPosition;
		public int? Submitted;
	}

	/// <summary>
	/// Percentage_Lower_Bound and Percentage_Upper_Bound are non-nullable decimals, so a record
	/// built without them holds 0 for both.
	/// </summary>
	public class PathwayProgression
	{
		public int Id;
		public int Object_Id;
		public int Generic_Configuration_Table_Id;
		public int Parent_Id;
		public int Create_Id;
		public int Amend_Id;
		public int? Icon_Id;
		public int? Ranked;
		public int? Return_Ranked;
		public string Title;
		public string Information;
		public decimal Percentage_Lower_Bound;
		public decimal Percentage_Upper_Bound;
		public DateTime? Create_Date;
		public DateTime? Amend_Date;
		public bool Active;
	}

	public class Site_View
	{
		public int MultiId;
		public int SiteMultiUserId;
		public int? SiteId;
		public int? DivisionId;
		public string SiteName;
		public string SiteNo;
		public string Description;
		public string Division;
		public string Region;
		public string Address;
		public string ExternalReference;
	}

	/// <summary>
	/// LiveStartDate and LiveEndDate are required here, while SurveySectionList holds its live
	/// dates as nullable.
	/// </summary>
	public class SurveyDescriptions
	{
		public int Id;
		public string Title;
		public string Description;
		public bool Active;
		public DateTime LiveStartDate;
		public DateTime LiveEndDate;
		public int? Display_Type;
	}

	/// <summary>
	/// Survey row for lists. The raw fields are kept, and the Formatted getters derive display text
	/// from them on every read.
	/// </summary>
	public class SurveyList
	{
		public int SurveyId;
		public int SurveyAssignId;
		public string Title;
		public string Status;
		public DateTime LiveStartDate;
		public DateTime LiveEndDate;
		public DateTime CreateDate;
		public string Active;
		public int Percentage_Complete;
		public int Display_Type;


		/// <summary>
		/// Title goes through ConvertUnicode first and then StripHTMLXamlFromString, so the strip
		/// step works on the converted text.
		/// </summary>
		public string TitleFormatted { get { return HelperMethods.StripHTMLXamlFromString(Title.ConvertUnicode()); } }
		public string StatusFormatted { get { return Status.ConvertUnicode(); } }
		/// <summary>
		/// In a custom format, "/" is the current culture's date separator, not a literal slash,
		/// while the spaces are literal. Day 5 of month 3 gives "05 / 03 / " then the two-digit
		/// year when the culture's separator is "/".
		/// </summary>
		public string StartDateFormatted { get { return LiveStartDate.ToString("dd / MM / yy"); } }
		public string EndDateFormatted { get { return LiveEndDate.ToString("dd / MM / yy"); } }
	}

	public class SurveyQuestionList
	{
		public int Id;
		public int SurveyId;
		public int SectionId;
		public string QuestionDescription;
		public string Information;
		public int QuestionTypeId;
		public string QuestionParameters;
		public int QuestionOrder;
		public int? DisplayOrder;
		public int? Dependancy_Id;
		public string Dependancy_Value;
		public List<string> AlternativeDependancies;
		public string Mandatory;

		/// <summary>
		/// Starts AlternativeDependancies empty so callers can add to it without a null check.
		/// Anything that later assigns null to it undoes this.
		/// </summary>
		public SurveyQuestionList() {
			AlternativeDependancies = new List<string>();
		}
	}

	/// <summary>
	/// Section of a survey, ordered by Order. Its live dates are nullable, unlike those on
	/// SurveyDescriptions and SurveyList.
	/// </summary>
	public class SurveySectionList
	{
		public int Id { get; set; }
		public int SurveyId { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public int Order { get; set; }
		public DateTime? LiveStartDate { get; set; }
		public DateTime? LiveEndDate { get; set; }
	}

	/// <summary>
	/// User account, permission and profile fields, plus two configuration-row lists that the
	/// lookups below search. Either list may be null, and the lookups then return false.
	/// </summary>
	public class MultiUser
	{
		public int MultiUserId;
		public int MultiId;
		public int? CreateId;
		public int? AmendId;
		public DateTime? CreateDate;
		public DateTime? AmendDate;
		public int? Active;
		public string Title;
		public string Firstname;
		public string Initials;
		public string Surname;
		public int? PositionId;
		public int? SiteId;
		public string Telephone;
		public string Mobile;
		public string Email;
		public string UserName;
		public string Password;
		public string ReminderQuestion;
		public string ReminderAnswer;
		public int? StaffId;
		public int? Admin;
		public int? CustomCourseCreator;
		public int? ResitAdmin;
		public int? ShowReports;
		public int? CompanyAdmin;
		public int? AuthorisationAdmin;
		public int? TrainingRecordAdmin;
		public int? DocumentsAdmin;
		public int? ComplaintsAdmin;
		public int? IncidentAdmin;
		public int? MenuSelector;
		public string ExternalReference;
		public DateTime? LastLogin;
		public int? EnforcementLiaisonAdmin;
		public int? EnquiriesAdmin;
		public int? QuestionBankTool;
		public int? AppraisalAdmin;
		public int? ResetPassword;
		public int? RolesAdmin;
		public string Segment;
		public int? DivisionId;
		public int? TCsConfirmed;
		public byte? Include_In_Directory;
		public DateTime? DateofBirth;
		public DateTime? LeaveDate;
		public DateTime? StartDate;
		public byte? Start_Visible;
		public string HomeAddress1;
		public string HomeAddress2;
		public string HomeAddress3;
		public string HomeTown;
		public string HomeCounty;
		public string HomePostcode;
		public int? Directory_Position_Id;
		public string Directory_Bio;
		public int? Image_Id;
		public int? VirtualUser;
		public string ExternalReference2;
		public DateTime? LockoutDateTime;
		public int? FailedLoginCount;
		public string Password_Hash;
		public string Salt;
		public string Gender;
		public string NINumber;
		public Byte[] RewardCardImage;
		public List<Generic_Configuration> GenericConfiguration;
		public List<Generic_Configuration> GenericConfigurationPosition;

		/// <summary>
		/// Runs exactly the same test as GenericConfigKeyComingSoon on GenericConfiguration, so
		/// both return the same answer for the same arguments.
		/// </summary>
		public bool HasGenericConfigKey(int key, string value)
		{
			return HasConfigValue(GenericConfiguration, key, value);
		}

		public bool GenericConfigKeyComingSoon(int key, string value)
		{
			return HasConfigValue(GenericConfiguration, key, value);
		}

		/// <summary>
		/// Reads the position's rows, used by legacy menus.
		/// </summary>
		public bool HasGenericConfigKeyPosition(int key, string value)
		{
			// Differs from the two methods above only in the list it searches.
			return HasConfigValue(GenericConfigurationPosition, key, value);
		}

		/// <summary>
		/// True when a row has the key and its trimmed Value equals value, ignoring case. A null
		/// list gives false.
		/// </summary>
		static bool HasConfigValue(List<Generic_Configuration> rows, int key, string value)
		{
			// Only the row's Value is trimmed, not the value argument. A row holding " Yes "
			// matches "yes" but not " yes". A null value matches a row whose Value is null,
			// because string.Equals treats two nulls as equal.
			return rows != null && rows.Exists(r => r.Generic_Configuration_Key_Id == key && string.Equals(r.Value?.Trim(), value, StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>
	/// Company record. Latitude and Longitude are nullable decimals, while Distance is a plain
	/// double that stays 0 unless set.
	/// </summary>
	public class Multi
	{
		public decimal? Latitude;
		public decimal? Longitude;
		public double Distance;
		public Byte? Care;
		public int MultiId;
		public int? CreateId;
		public DateTime? CreateDate;
		public int? AmendId;
		public DateTime? AmendDate;
		public int? AreaManagerId;
		public string CompanyName;
		public string Address1;
		public string Address2;
		public string Address3;
		public string Town;
		public string County;
		public string Postcode;
		public string Telephone;
		public string Fax;
		public string Domain;
		public string Title;
		public string Firstname;
		public string Initials;
		public string MiddleName;
		public string Surname;
		public string Position;
		public string Mobile;
		public string DirectLine;
		public string DirectFax;
		public string UserName;
		public string Password;
		public string Email;
		public string ExternalReference;
		public int? CertificateProcessBySite;
		public string ResellerGUID;
		public string Comments;
		public DateTime? LastLogin;
		public int? Parent_MultiId;
		public int? ManagerOnlyOnlineCerts;
		public int? AreaManagerId2;
		public string Region;
		public string Size;
	}

	/// <summary>
	/// One answer per question per assignment. AnswerValue is a string whatever the question type,
	/// so readers parse it themselves.
	/// </summary>
	public class AppraisalAnswers
	{
		public int AppraisalAnswerId;
		public int AppraisalQuestionId;
		public int MultiUserId;
		public int AppraisalAssignId;
		public int? AnswerOveridden;
		public string AnswerValue;
		public string Comments;
	}

	/// <summary>
	/// Links an appraisal to an employee, a manager and an optional line manager. AppraisalAnswers
	/// and AppraisalObjectives refer back to it through their assign-id fields.
	/// </summary>
	public class AppraisalAssign
	{
		public int AppraisalAssignId;
		public int AppraisalId;
		public int EmployeeMultiUserId;
		public int ManagerMultiUserId;
		public int? LineManagerMultiUserId;
		public DateTime? AssignDate;
		public string AppraisalStatus;
		public DateTime? CompleteDate;
		public DateTime? MeetingDate;
		public string MeetingLocation;
	}

	public class AppraisalObjectives
	{
		public int AppraisalObjectiveId;
		public int MultiUserId;
		public int CreatedOnAppraisalAssignId;
		public string ObjectiveTitle;
		public string ObjectiveDescription;
		public string ObjectiveType;
		public DateTime? TargetCompletionDate;
		public DateTime? ActualCompletionDate;
		public string ActionsPast;
		public string ActionsFuture;
		public string Measure;
		public string SupportRequired;
		public string Status;
		public int? EmployeeRating;
		public string EmployeeComments;
		public int? ManagerRating;
		public string ManagerComments;
		public DateTime CreateDate;
		public DateTime AmendDate;
		public DateTime? CompleteDate;
		public int CreateId;
		public int AmendId;
		public int Active;
		public string CompletionType;
	}

	/// <summary>
	/// LinkedQuestionId is nullable. Mandatory is a string rather than a bool, as on
	/// SurveyQuestionList.
	/// </summary>
	public class AppraisalQuestions
	{
		public int AppraisalQuestionId;
		public int AppraisalId;
		public int AppraisalSectionId;
		public int QuestionOrder;
		public string Title;
		public string Description;
		public string QuestionType;
		public string Target;
		public string QuestionParameters;
		public int? LinkedQuestionId;
		public string Mandatory;
	}

	public class Appraisals
	{
		public int AppraisalId;
		public int MultiId;
		public string Title;
		public DateTime? LiveStartDate;
		public DateTime? LiveEndDate;
		public string Introduction;
		public string AppraisalYear;
		public string AppraisalTerm;
		public string IntroVideoUrl;
	}

	public class AppraisalSections
	{
		public int AppraisalSectionId;
		public int AppraisalId;
		public int SectionOrder;
		public string Title;
		public string Introduction;
	}

	/// <summary>
	/// Writable assignment record whose ids are decimal, unlike the int ids on
	/// AuthorisationsAssign_View.
	/// </summary>
	public class AuthorisationAssign
	{
		public decimal AuthorisationAssignId;
		public decimal AuthorisationId;
		public decimal MultiUserId;
		public decimal? AuthorisedById;
		public DateTime? SelfAuthDate;
		public DateTime? AuthorisedDate;
		public DateTime? CommentDate;
		public string Comments;
		public int? CommentId;
		public string EmployeeComments;
		public int? ManagerMultiUserId;
		public int? NA;
	}

	public class AuthorisationGroupComments
	{
		public int AuthGroupCommentId;
		public int AuthGroupId;
		public int MultiUserId;
		public string Comments;
		public DateTime CreateDate;
		public DateTime AmendDate;
		public int CreateId;
		public int AmendId;
	}

	/// <summary>
	/// Mixes decimal ids with an int ParentGroupId. The method below converts the group id for code
	/// that needs an int.
	/// </summary>
	public class AuthorisationGroups
	{
		public decimal AuthorisationGroupId { get; set; }
		public decimal MultiId { get; set; }
		public int ParentGroupId { get; set; }
		public string Description { get; set; }
		public int? AllowComments { get; set; }
		public int? DisplayOrder { get; set; }
		/// <summary>
		/// Decimal.ToInt32 drops the fraction toward zero, so 12.7 gives 12. It throws
		/// OverflowException for a value outside the int range.
		/// </summary>
		public int GetAuthorisationGroupIdAsInt()
		{
			return Decimal.ToInt32(AuthorisationGroupId);
		}
		public Byte Expired { get; set; }
	}

	/// <summary>
	/// Ids are decimal, matching AuthorisationGroups.AuthorisationGroupId, so an authorisation can
	/// be matched to its group without conversion.
	/// </summary>
	public class Authorisations
	{
		public decimal AuthorisationId;
		public decimal AuthorisationGroupId;
		public string Description;
		public int? Protected;
		public int? AllowComments;
		public int? ShowNAOption;
		public int? DisplayOrder;
	}

	/// <summary>
	/// Colours, alignments and margins are held as strings, and most switches as int?, so each
	/// consumer converts them itself. The two opacities are nullable decimals.
	/// </summary>
	public class Branding
	{
		public decimal BrandingId;
		public string Url;
		public string ConsoleHeaderUrl;
		public string ConsoleFooterUrl;
		public string ConsoleLeftSideUrl;
		public string ConsoleRightSideUrl;
		public string ConsoleLeftSideHorizontalAlign;
		public string ConsoleRightSideHorizontalAlign;
		public string ConsoleLeftSideVerticalAlign;
		public string ConsoleRightSideVerticalAlign;
		public string InCourseHeaderUrl;
		public string InCourseFooterUrl;
		public string InCourseUserNameTextColour;
		public string InCourseTitleColour;
		public string InCourseFullScreenTextColour;
		public string InCourseLogoUrl;
		public string BrandingName;
		public Decimal? ConsoleLeftSideBGOpacity;
		public Decimal? ConsoleRightSideBGOpacity;
		public String MenuButtonsMargin;
		public int? InCourseShowIcon;
		public string GenericPurchaseUrl;
		public int? ConsoleStretchButtonUnderline;
		public int? HidePrices;
		public int? HideHandbooks;
		public String PopUpBackgroundColour;
		public String PopUpTitleFont;
		public String PopUpTitleFontColor;
		public String PopUpSaveButtonUrl;
		public String PopUpBackButtonUrl;
		public String PopUpCloseButtonUrl;
		public string AppraisalQuestionBGColour;
		public string AppraisalSubtitleBGColour;
		public string AppraisalSubtitleFontColour;
		public int? PassMultiUserIdOnPurchase;
		public int? AutoShowLogin;
		public int? HideBaskets;
		public string PopUpSubmitButtonUrl;
		public int? NoLongerUsed;
		public string FavIconUrl;
		public string FooterLogo;
		public int? ShowHelpMenuButton;
	}

	/// <summary>
	/// Button image pair with optional size and count-label position. BrandingId ties it to a
	/// Branding row.
	/// </summary>
	public class BrandingButtons
	{
		public int BrandingButtonId;
		public int BrandingId;
		public string ButtonName;
		public string DefaultUrl;
		public string HighlightedUrl;
		public decimal? ButtonWidth;
		public decimal? ButtonHeight;
		public int? CountLabelLeft;
		public int? CountLabelTop;
	}

	/// <summary>
	/// Join row linking a branding to a product, with an optional DisplayOrder.
	/// </summary>
	public class BrandingProducts
	{
		public int BrandingProductsId;
		public int BrandingId;
		public int ProductId;
		public int? DisplayOrder;
	}
}
