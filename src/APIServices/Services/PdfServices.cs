/*
 * Writes PDF bytes to a new file in the user's documents folder, named with a fresh GUID and a
 * .pdf extension so each call gets its own path. Any file already at that path is deleted first.
 * Any exception is reported to App Center Crashes and swallowed.
 */
using BELVEVAN.APIServices.Interface;
using Microsoft.AppCenter.Crashes;
using System;
using System.IO;


namespace BELVEVAN.APIServices.Services
{
    public class PdfServices : IPDFServices
    {
        public void OpenPDF(byte[] pdfBytes, string pdfName)
        {
            try
            {
               
                var ClsDGClassPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    Guid.NewGuid().ToString() + ".pdf");
                    if (File.Exists(ClsDGClassPath))
                    { 
                        File.Delete(ClsDGClassPath);
                    }
                    File.WriteAllBytes(ClsDGClassPath, pdfBytes);
               
                

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
    }
}
