/*
 * Declares a synchronous PDF opener that takes raw bytes and a name.
 */
namespace BELVEVAN.APIServices.Interface;
public interface IPDFServices
{
    void OpenPDF(byte[] pdfBytes, string pdfName);
}
