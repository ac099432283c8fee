/*
 * Pairs a question ID with an option ID.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class QuestionIdoptionIdrequestmodel
    {
        public int QuestionId { get; set; }
        public int OptionId { get; set; }
    }
}
