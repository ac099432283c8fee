/*
 * Describes one selectable country entry for customer edits: text, value, selected and disabled
 * flags, and an EditGroup.
 */
namespace BELVEVAN.APIServices.APIModels.RequestModels
{   
    public class EditCountry
    {
        public bool disabled { get; set; }
        public EditGroup group { get; set; }
        public bool selected { get; set; }
        public string text { get; set; }
        public string value { get; set; }
    }
}
