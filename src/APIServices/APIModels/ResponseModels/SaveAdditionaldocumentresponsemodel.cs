/*
 * Holds the save reply for an additional document, with its data left untyped as an object.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class SaveAdditionaldocumentresponsemodel
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }
}
