/*
 * Shift preference reply in which every field is nullable, so a missing Code, ShiftID or IsChecked
 * stays null rather than 0 or false, and callers must handle that before use.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetPrefrencesResponseModel
    {
        public int? Code { get; set; }

        public string Message { get; set; }

        public List<PrefrencesModel> Data { get; set; }
    }
    public class PrefrencesModel
    {
        public int? ShiftID { get; set; }

        public string ShiftName { get; set; }

        public string ShiftDay { get; set; }

        public bool? IsChecked { get; set; }
    }
}
