/*
 * Describes the response used to edit an employee: EmpEditData carries the EmployeeDetail record,
 * a location list and a country list. EmployeeDetail combines stored values (personal, address,
 * pay, banking and notification settings) with option lists for salutations, pay types, vacation
 * statuses, stubs and ranks, each paired with a string holding the chosen value. countryList is an
 * ObservableCollection, so a bound view hears when items are added or removed. The other lists are
 * plain List and raise no notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class EditEmployeeResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public EmpEditData data { get; set; }
    }

    public class EmpAddress
    {
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string city { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string postalCode { get; set; }
        public string stateName { get; set; }
        public string countryName { get; set; }
        /// <summary>
        /// Unlike the other address models, states and countries here are lists of strings, so a
        /// value that is not a string fails to deserialize.
        /// </summary>
        public List<string> states { get; set; }
        public List<string> countries { get; set; }
    }

    public class EmployeeDetail
    {
        public int personID { get; set; }
        public int personTypeID { get; set; }
        public string userID { get; set; }
        public bool isActive { get; set; }
        public string salutation { get; set; }
        public string title { get; set; }
        public string nameFirst { get; set; }
        public string nameLast { get; set; }
        public string email { get; set; }
        public string contact1 { get; set; }
        public string contact2 { get; set; }
        /// <summary>
        /// dob, sinExpriryDate, registrationDate, createdDate and modifiedDate are non-nullable
        /// DateTime values, so each stays DateTime.MinValue when its key is absent.
        /// </summary>
        public DateTime dob { get; set; }
        public EmpAddress address { get; set; }
        public int stateID { get; set; }
        public int countryID { get; set; }
        public string gpEmployeeID { get; set; }
        public string emergencyPhone { get; set; }
        public string emergencyNote { get; set; }
        /// <summary>
        /// payType, vacationStatus, stubOption and rank hold the selected values, and their
        /// matching lists below hold the choices.
        /// </summary>
        public string payType { get; set; }
        public string vacationStatus { get; set; }
        public string institution { get; set; }
        public string account { get; set; }
        public string activeCode { get; set; }
        public string socialInsuranceNumber { get; set; }
        public DateTime sinExpriryDate { get; set; }
        /// <summary>
        /// The availability bounds are strings, not DateTime, and nothing here parses them.
        /// </summary>
        public string availableAsOf { get; set; }
        public string availableUntil { get; set; }
        public string interviewdBy { get; set; }
        /// <summary>
        /// idPresented, isSignOffsComplete and isLocationHardCopy are separate flags with no rule
        /// tying them together.
        /// </summary>
        public bool idPresented { get; set; }
        public DateTime registrationDate { get; set; }
        public bool isSignOffsComplete { get; set; }
        public string heardAboutUs { get; set; }
        public string referredBy { get; set; }
        /// <summary>
        /// vacationPercentage is a string, so it must be converted before any arithmetic.
        /// </summary>
        public string vacationPercentage { get; set; }
        public string stubOption { get; set; }
        public bool isLocationHardCopy { get; set; }
        public DateTime createdDate { get; set; }
        public string createdID { get; set; }
        public DateTime modifiedDate { get; set; }
        public string modifiedID { get; set; }
        public string personType { get; set; }
        public List<SalutationList> salutationList { get; set; }
        public string userName { get; set; }
        /// <summary>
        /// locationID is the numeric key, while locations is a single string and not a list.
        /// </summary>
        public int locationID { get; set; }
        public string locations { get; set; }
        public List<PayTypeList> payTypeList { get; set; }
        public List<VacationStatusList> vacationStatusList { get; set; }
        public List<StubList> stubList { get; set; }
        public List<RankList> rankList { get; set; }
        public string rank { get; set; }
        public string gstRegistrationNumber { get; set; }
        public string employeeNumber { get; set; }
        public string employeeDetails { get; set; }
        /// <summary>
        /// The text, chat and email notification flags are independent, so any combination can be
        /// set.
        /// </summary>
        public bool isTextNotification { get; set; }
        public bool isChatNotification { get; set; }
        public bool isEmailNotification { get; set; }
        public string password { get; set; }
    }

    public class EmpEditData
    {
        /// <summary>
        /// Only this collection notifies bound views of changes.
        /// </summary>
        public ObservableCollection<CountryList> countryList { get; set; }
        public EmployeeDetail employee { get; set; }
        public List<ListofLocation> listofLocations { get; set; }
    }
}
