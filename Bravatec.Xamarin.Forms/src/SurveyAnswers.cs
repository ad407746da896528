/*
 * A plain record for one answer to a survey question within an assignment, with audit ids and
 * dates.
 */
namespace Bravatec.Xamarin.Forms
{
    public class SurveyAnswers
		{
			public int Id;
			public int SurveyAssignId;
			public int SurveyQuestionId;
			public string Answer;
			public int CreateId;
			public int AmendId;
			public System.DateTime CreateDate;
			public System.DateTime AmendDate;
		}
}
