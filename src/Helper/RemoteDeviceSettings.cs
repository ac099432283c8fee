namespace BELVEVAN
{
    // ApprovalsPage's order tap holds code of another program: a remote device login by IP and MAC
    // address. These are the members it names, so that it compiles as it is; nothing in this app
    // sets them, and the login it asks for never succeeds (ApprovalPageViewModel.RemoteLoginAsync).

    public static class GlobalSetting
    {
        public static string RemoteDeviceIP { get; set; }
        public static string UserName { get; set; }
        public static string RemoteDeviceApptype { get; set; }
        public static string RemoteDeviceModel { get; set; }
    }

    public interface IDeviceDetailsService
    {
        Task<string> GetMacAddress();
    }
}
