/*
 * Describes the response for editing a load-out: order data plus container and feet-loaded-out
 * lists. It also defines an OrderEmployee record with an id, a full name, notes and an IsDb flag.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class EditLoadOutResponse
    {
             public int Code { get; set; }
            public string Message { get; set; }
            public EditLoadOutData Data { get; set; }
    }

    public class OrderEmployee
    {
        public int EmployeeID { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// Notes and EmployeeNumber are typed object, so their JSON values arrive untyped.
        /// </summary>
        public object Notes { get; set; }
        public bool IsDb { get; set; }
        public object EmployeeNumber { get; set; }
    }

    public class EditLoadOutData
    {
        public EditLoadOutOrderData OrderData { get; set; }
        public List<CompanyContainersList> ContainerList { get; set; }
        public List<FeetLoadedOutList> FeetLoadedOutList { get; set; }
    }
}
