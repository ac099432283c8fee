/*
 * Covers the app's start, landing pages for each role, refused logins, the remember-me box,
 * password reset by emailed OTP, and logout. Each test acts through Do or LogIn and checks the
 * screen text, the stored preferences, the store's users and outbox, or a direct HTTP call.
 */
using System.Net;
using System.Net.Http.Headers;
using Xunit;

namespace BELVEVAN.Tests;

public class LoginTests(ServerFixture server) : AppTest(server)
{
    [Fact]
    public void Start_ShowsTheSplashThenTheLogin_AndARestartGoesBackToTheRolesPage()
    {
        // (?s) lets the pattern span lines, so the splash must come before the login page.
        Assert.Matches(@"(?s)page: SplashScreen.*page: LoginPage", Screen);
        Assert.Contains("page: BranchAdminDashboard", LogIn("admin", "Admin@1"));

        // A restart after login skips the login page and goes to the role's dashboard.
        Assert.Matches(@"(?s)page: SplashScreen.*page: BranchAdminDashboard", Start());
    }

    [Theory]
    [InlineData("employee", "Employee@1", "page: Dashboard")]
    [InlineData("company", "Company@1", "page: Dashboard")]
    [InlineData("admin", "Admin@1", "page: BranchAdminDashboard")]
    [InlineData("superadmin", "Super@1", "page: SuperAdminDashboard")]
    [InlineData("applicant", "Applicant@1", "page: ApplicantDashBoard")]
    public void LogIn_OpensTheRolesLandingPage(string user, string password, string page)
    {
        Assert.Contains(page, LogIn(user, password));
        // A successful login stores LogedIn as "True", and a refused one stores nothing under it.
        Assert.Equal("True", Prefs("LogedIn"));
    }

    [Theory]
    [InlineData("Employee@2", "Invalid user name or password.")]
    [InlineData("", "Please enter your username and password.")]
    public void LogIn_Refused_ShowsWhy(string password, string message)
    {
        LogIn("employee", password);
        Assert.Contains("page: LoginPage", Screen);
        Assert.Contains(message, Screen);
        Assert.Null(Prefs("LogedIn"));
    }

    [Fact]
    public void Executive_LandsAsACompany_WithThePreferenceStored()
    {
        Assert.Contains("page: Dashboard", LogIn("executive", "Executive@1"));
        // The executive lands on the company dashboard because its LoginType is stored as "Comp".
        Assert.Equal("Comp", Prefs("LoginType"));
        Assert.Equal("Executive", Prefs("Executive"));
    }

    [Fact]
    public void RememberMe_FillsTheLoginNextTime_AndALoginThatLeavesTheBoxKeepsIt()
    {
        Do("tap [9]");
        LogIn("employee", "Employee@1");
        Assert.Null(Prefs("Password")); // kept in the phone's secure storage, not in the plain preferences
        Store.Reset(); // the session ends: the next call is refused and the app goes back to the login

        // The username comes back filled in, and Login works without typing, so the password was
        // kept as well.
        Assert.Contains("#txtUsername Entry \"employee\"", Start());
        Assert.Contains("page: Dashboard", Do("tap Login"));
        Assert.Equal("True", Prefs("Isrememberme"));
    }

    [Fact]
    public void ForgotPassword_ResetsThePasswordWithTheMailedOtp()
    {
        // Send OTP is refused first for a value that is not an email, then for an email with no
        // account.
        Do("tap \"Forgot Password\"", "type #textpassword admin", "tap \"Send OTP\"");
        Assert.Contains("Please enter a valid email address.", Screen);
        Do("answer Ok", "type #textpassword nobody@example.com", "tap \"Send OTP\"");
        Assert.Contains("No account is registered with this email.", Screen);
        Do("answer Ok", "type #textpassword admin@example.com", "tap \"Send OTP\"", "answer Ok", "tap \"RESEND OTP\"", "answer Ok");
        // Send and resend each put a mail in the outbox, making two.
        Assert.Equal(2, Store.Outbox.Count);
        // The OTP is the last six characters of the latest mail.
        var otp = Store.Outbox[^1][^6..];

        Do("type #txtpassword New@Pass1", "type #txtConfirmPwd New@Pass1", "type #txtOTP " + otp, "tap Save");
        Assert.Contains("Your password has been changed.", Screen);
        Do("answer Ok");
        // After the change the old password is refused and the new one logs in.
        Assert.Contains("Invalid user name or password.", LogIn("admin", "Admin@1"));
        Do("answer Ok");
        Assert.Contains("page: BranchAdminDashboard", LogIn("admin", "New@Pass1"));
    }

    [Theory]
    [InlineData("New@Pass1", "Other@Pass1", "123456", "The new password and the confirm password do not match.")]
    [InlineData("New@Pass1", "New@Pass1", "", "Please enter OTP.")]
    [InlineData("New@Pass1", "New@Pass1", "000000", "Invalid OTP.")]
    public void ForgotPassword_ResetRefused_ShowsWhy(string password, string confirm, string otp, string message)
    {
        // Each case first sends a real OTP, so only the bad field causes the refusal.
        Do("tap \"Forgot Password\"", "type #textpassword admin@example.com", "tap \"Send OTP\"", "answer Ok");
        Do($"type #txtpassword {password}", $"type #txtConfirmPwd {confirm}", $"type #txtOTP {otp}", "tap Save");
        Assert.Contains(message, Screen);
        // The admin's stored password is still the old one.
        Assert.Equal("Admin@1", Row("users", "userName", "admin")["password"].ToString());
    }

    [Fact]
    public void LogOut_ReturnsToTheLogin_AndTheOldTokenIsRefused()
    {
        LogIn("employee", "Employee@1");
        var token = Prefs("AccessToken");
        Assert.Contains("page: LoginPage", Do("tap floatingMenu", "tap Logout"));

        using var http = new HttpClient();
        // The token saved before logout is sent straight to the server, which must answer with
        // code 401.
        var request = new HttpRequestMessage(HttpMethod.Post, Server.Url + "/api/Revoke") { Content = new StringContent("null") };
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        Assert.Contains("\"code\":401", http.Send(request).Content.ReadAsStringAsync().Result);
    }
}
