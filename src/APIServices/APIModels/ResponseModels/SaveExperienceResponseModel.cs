/*
 * Reply envelope for saving experience, with an untyped payload.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class SaveExperienceResponseModel
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }
}
