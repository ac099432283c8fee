/*
 * Holds an image string and a language name, with no notification or logic.
 */
namespace BELVEVAN.Model.EmployeeModel;

public class LanguagePreviewModel
{
    public string Image { get; set; }
    public string LanguageName { get; set; }
}
