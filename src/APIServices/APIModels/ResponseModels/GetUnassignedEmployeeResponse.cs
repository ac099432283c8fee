/*
 * Unassigned employee reply: GetUnassignedEmployeeResponse wraps a code and message around one
 * UnassignedEmployeesData per employee. Each row adds assignment inputs, such as container count
 * and type choices, a note and item checkbox flags. It also has a pair of team and solo job type
 * flags whose setters keep the two mutually exclusive and raise PropertyChanged through
 * BindableObject, so bound controls update.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetUnassignedEmployeeResponse
    {
        public int code { get; set; }

        public string message { get; set; }

        public List<UnassignedEmployeesData> data { get; set; }
    }
    public class UnassignedEmployeesData: BindableObject
    {
        /// <summary>
        /// Starts true through the field initializer, which skips the setter, so
        /// IsSoloJobTypeChecked starts false but both Enabled flags also start false until one of
        /// the checked setters runs.
        /// </summary>
        private bool isTeamJobTypeChecked = true;
        public int employeeID { get; set; }

        public string fullName { get; set; }

        public string email { get; set; }

        public string phone { get; set; }

        public string location { get; set; }

        public int locationID { get; set; }

        public string userName { get; set; }

        public bool isRequestSent { get; set; }

        public string employeeStatus { get; set; }
        public int containerCount { get; set; }
        public int containerId { get; set; }
        public int jobTypeId { get; set; }
        public int totalCount { get; set; }
        public string note { get; set; }
        public string employeeDetails { get; set; }

        public string employeeRank { get; set; }
        public string employeeNote { get; set; }
        public int colorCode { get; set; }


        public List<int> containerCountList { get; set; }
        public int selectedContainerCount { get; set; }
        public List<ContainerTypeModel> containerTypeList { get; set; }
        public ContainerTypeModel selectedContainerType { get; set; }
        /// <summary>
        /// Setting true unchecks solo, disables the team control and enables solo, so the checked
        /// option cannot be tapped off while the other can be picked. For example, team true gives
        /// Solo checked false, Team enabled false and Solo enabled true. The nested solo set passes
        /// false, so it does not call back here. Setting false changes only this flag.
        /// </summary>
        public bool IsTeamJobTypeChecked {
            get
            {
                return isTeamJobTypeChecked;
            }
            set
            {
                isTeamJobTypeChecked = value;
                OnPropertyChanged(nameof(IsTeamJobTypeChecked));
                if (IsTeamJobTypeChecked)
                {
                    IsSoloJobTypeChecked=false;
                    IsTeamJobTypeEnabled = false;
                    IsSoloJobTypeEnabled = true;
                }
            }
        }
        private bool isSoloJobTypeChecked;
        /// <summary>
        /// Mirror of the team setter: true unchecks team, disables solo and enables team. Its
        /// nested set of IsTeamJobTypeChecked passes false and stops there, so the two setters
        /// never recurse.
        /// </summary>
        public bool IsSoloJobTypeChecked {
            get
            {
                return isSoloJobTypeChecked;
            }
            set
            {
                isSoloJobTypeChecked = value;
                OnPropertyChanged(nameof(IsSoloJobTypeChecked));
                if (IsSoloJobTypeChecked)
                {
                    IsTeamJobTypeChecked = false;
                    IsSoloJobTypeEnabled = false;
                    IsTeamJobTypeEnabled = true;
                }
            }
        }

        private bool isTeamJobTypeEnabled;
        public bool IsTeamJobTypeEnabled
        {
            get
            {
                return isTeamJobTypeEnabled;
            }
            set
            {
                isTeamJobTypeEnabled = value;
                OnPropertyChanged(nameof(IsTeamJobTypeEnabled));
            }
        }

        private bool isSoloJobTypeEnabled;
        public bool IsSoloJobTypeEnabled {
            get
            {
                return isSoloJobTypeEnabled;
            }
            set
            {
                isSoloJobTypeEnabled = value;
                OnPropertyChanged(nameof(IsSoloJobTypeEnabled));
            }
        }

        /// <summary>
        /// Plain auto-properties without change notification, unlike the job type flags above.
        /// </summary>
        public bool isItemChecked { get; set; }
        public bool isCheckBoxEnabled { get; set; }
        public string assignOrderEmployeeNote { get; set; }
    }
}
