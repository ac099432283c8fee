/*
 * Declares a private nested StatusResponse type in the dashboard page, with only an empty
 * parameterless constructor.
 */
using BELVEVAN.Models;
using Newtonsoft.Json;
using System.Data.SqlTypes;
using System.Net.Http;
using Microsoft.Maui.Controls;

namespace BELVEVAN.View.BranchAdminView;

public partial class BranchAdminDashboard : ContentPage
{
        private sealed partial class StatusResponse
        {
            /// <summary>
            /// The empty body means construction runs nothing beyond any field initializers.
            /// </summary>
            public StatusResponse()
            {
            }
        }
}
