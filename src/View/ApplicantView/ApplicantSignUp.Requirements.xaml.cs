/*
 * Keeps sign-up requirement state in static fields, builds the page and runs a qualification check
 * when it is created, and closes the modal page when the crews button is pressed.
 */
using BELVEVAN.View.Applicant;
using BELVEVAN.View.UtilityView;

namespace BELVEVAN.View.ApplicantView;

public partial class ApplicantSignUp : ContentPage
{
    #region Declare
    // New Registration Application Requirements Section Paths
    static string _gyMedCert, _gyNBI;
    /// <summary>
    /// These fields are static, so every ApplicantSignUp instance shares them and their values
    /// carry over when the page is opened again.
    /// </summary>
    static bool _expiryMedCert, _expiryNBI, _isDone, _isDone2;
    private static bool _hasOldMedicalCertificate = false;
    // Overall Status
    static int _statusCounter = 0;
    private static DateTime? medicalExpiryDate = null;
    private static DateTime? nbiExpiryDate = null;
    #endregion

    public ApplicantSignUp()
    {
        InitializeComponent();
        QualifiedToApply();
    }



    // back to verify turnboutable crews
    void GoToCrews_Btn(object o, EventArgs s) =>
       Navigation.PopModalAsync();
}
