/*
 * Payload of the check-in details response: a container item, the checked-in employees, and lists
 * of containers and departments.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.EmployeeModel
{
    public class CheckinDetailsData : BindableObject
    {
        [JsonProperty("containerItem")]
        public ContainerItem ContainerItem { get; set; }

        /// <summary>
        /// Being an ObservableCollection, adds and removes reach bound views, unlike the two plain
        /// lists below.
        /// </summary>
        [JsonProperty("checkedInEmployees")]
        public ObservableCollection<CheckedInEmployee> CheckedInEmployees { get; set; }
        [JsonProperty("containers")]
        public List<ContainersList> Containers { get; set; }
        [JsonProperty("departments")]
        public List<DepartmentList> Departments { get; set; }
    }
}
