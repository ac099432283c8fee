/*
 * Holds a quiz submission and its result. FinalSubmitForQuizRequestModel sends a quizID with one
 * Finalsubmit entry per answered question, pairing questionID with the chosen option. The response
 * returns counts of total, correct and wrong answers plus a status string.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class FinalSubmitForQuizRequestModel
    {
        public int quizID { get; set; }
        public List<Finalsubmit> finalsubmit { get; set; }
    }
    public class FinalSubmitForQuizResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public Finalsubmitresponse data { get; set; }
    }
    public class Finalsubmit
    {
        public int questionID { get; set; }
        public int option { get; set; }
    }
    public class Finalsubmitresponse
    {
        public int totalQuestions { get; set; }
        public int correctAnswers { get; set; }
        public int wrongAnswers { get; set; }
        public string status { get; set; }
    }
}
