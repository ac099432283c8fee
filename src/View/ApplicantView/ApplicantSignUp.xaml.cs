/*
 * Adds to the ApplicantSignUp partial class a sealed nested partial class whose parameterless
 * constructor runs no statements.
 */
using BELVEVAN.Database.Applicants;
using BELVEVAN.Database.PositionRanking;
using BELVEVAN.Database.Programs;
using static BELVEVAN.Database.Login.Login;

namespace BELVEVAN.View.ApplicantView;

public partial class ApplicantSignUp
{
    private sealed partial class fs
    {
        public fs()
        {
        }
    }
}
