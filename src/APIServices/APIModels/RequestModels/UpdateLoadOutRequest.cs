/*
 * Updates an existing load-out order identified by LoadOutOrderID, with its date, container, feet
 * loaded out, start and end times and a note.
 */
using System;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public  class UpdateLoadOutRequest
    {
        public int LoadOutOrderID { get; set; }
        public DateTime OrderDate { get; set; }
        public int CompanyContainerID { get; set; }
        public string ContainerNumber { get; set; }
        public int FeetLoadedOut { get; set; }
        public DateTime EndDateTime { get; set; }
        public DateTime StartDateTime { get; set; }
        public string Note { get; set; }
    }
}
