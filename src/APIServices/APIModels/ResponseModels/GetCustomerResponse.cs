/*
 * Customer detail reply: GetCustomerResponse wraps Code and Message around one GetCustomerData
 * record with the company's contact, address, location and profile fields, plus a TypeList of type
 * choices.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetCustomerResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public GetCustomerData Data { get; set; }
    }
    public class GetCustomerData
    {
        public int CompanyID { get; set; }
        /// <summary>
        /// Many fields here, such as Name, Email and PhoneNumber, are typed object, so callers must
        /// check or convert the runtime value before treating it as text.
        /// </summary>
        public object Name { get; set; }
        public bool IsActive { get; set; }
        public object ModifiedId { get; set; }
        public Address Address { get; set; }
        public int StateID { get; set; }
        public int countryID { get; set; }
        public object Email { get; set; }
        public object PhoneNumber { get; set; }
        public object Fax { get; set; }
        public object Website { get; set; }
        public object ServiceOffice { get; set; }
        public object ProfileNote { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so a value absent from the reply stays at DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime StartDate { get; set; }
        public int TotalEmployees { get; set; }
        public object HeadOffice { get; set; }
        public object HeardAboutUs { get; set; }
        public object CompanyDescription { get; set; }
        public object InvoiceDelivery { get; set; }
        public int LocationID { get; set; }
        public object Locations { get; set; }
        public bool IsEmail { get; set; }
        public object TelePhoneNumber { get; set; }
        public object Type { get; set; }

        public List<TypeList> TypeList { get; set; }
    }
}
