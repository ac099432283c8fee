/*
 * PascalCase customer-creation shape parallel to AddCustomerRequestModel. It adds InvoiceDelivery
 * and has no approval, customer number, email routing or site fields. The aliases bind Address and
 * TypeList to the ResponseModels types. Group2 and Group3 repeat the Disabled/Name pair.
 */
using System;
using System.Collections.Generic;
using TypeList = BELVEVAN.APIServices.APIModels.ResponseModels.TypeList;
using Address = BELVEVAN.APIServices.APIModels.ResponseModels.Address;

namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    public class CreateCustomerModel
    {
        public int CompanyID { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public string ModifiedId { get; set; }
        /// <summary>
        /// Uses the ResponseModels Address, not AddressDetails as AddCustomerRequestModel does, so
        /// the two shapes are not interchangeable without mapping.
        /// </summary>
        public Address Address { get; set; }
        /// <summary>
        /// Separate from any state or country held inside Address, so the two must be kept
        /// consistent by hand.
        /// </summary>
        public int StateID { get; set; }
        public int CountryID { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string Fax { get; set; }
        public string Website { get; set; }
        public string ServiceOffice { get; set; }
        public string ProfileNote { get; set; }
        /// <summary>
        /// When unset, this stays DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }
        public int TotalEmployees { get; set; }
        public string HeadOffice { get; set; }
        public string HeardAboutUs { get; set; }
        public string CompanyDescription { get; set; }
        public string InvoiceDelivery { get; set; }
        public int LocationID { get; set; }
        public bool IsEmail { get; set; }
        public string TelePhoneNumber { get; set; }
        public string Type { get; set; }
        public List<Location> Locations { get; set; }
        public List<TypeList> TypeList { get; set; }
    }
    public class Group2
    {
        public bool Disabled { get; set; }
        public string Name { get; set; }
    }
    public class Group3
    {
        public bool Disabled { get; set; }
        public string Name { get; set; }
    }
}
