/*
 * Gives the response models their own type names for list options and records. Most of these add
 * no members and reuse the shape of a base type such as ListofRole or BranchData, so each one
 * carries exactly its base's properties. An instance can be passed wherever its base is expected,
 * but not the other way round. CompaniesList, DepartmentList, CompanyContainersList and Address
 * instead declare their fields directly.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    // Option and record types that the response models name; where a type of the same shape
    // exists under another name, these derive from it.

    public class Branches : BranchData { }

    public class Branch : BranchData { }

    public class Country : BranchData { }

    public class State : BranchData { }

    public class Address
    {
        /// <summary>
        /// Countries has no initialiser, so it stays null until a caller assigns a list.
        /// </summary>
        public List<Country> Countries { get; set; }
    }

    public class TypeList : Custometype { }

    /// <summary>Customer option; Value is a nullable id.</summary>
    public class CompaniesList
    {
        public string Text { get; set; }
        public int? Value { get; set; }
    }

    /// <summary>
    /// Same Text/Value pair as CompaniesList, but Value is a plain int, so an unset id reads as 0
    /// rather than null.
    /// </summary>
    public class DepartmentList
    {
        public string Text { get; set; }
        public int Value { get; set; }
    }

    public class CompanyContainersList
    {
        public string Text { get; set; }
        public int Value { get; set; }
    }

    public class ContainerList : ContainersList { }

    public class LocationList : ListofRole { }

    public class ContainerTypeModel : ListofRole { }

    public class DocumentTypes : ListofRole { }

    public class DocumentType : LocationBranchAdmin { }

    public class Customerstate : ListofRole { }

    public class Customercountry : ListofRole { }

    public class Customerlocation : ListofRole { }

    public class CustomertypeList : ListofRole { }

    public class EditListofCountry : ListofRole { }

    public class EditListofState : ListofRole { }

    public class CountryList : ListofRole { }

    public class ListofCompany : ListofRole { }

    public class ListofCountry : ListofRole { }

    public class ListofState : ListofRole { }

    public class ListofLocation : ListofRole { }

    public class SalutationList : ListofRole { }

    public class PayTypeList : ListofRole { }

    public class VacationStatusList : ListofRole { }

    public class StubList : ListofRole { }

    public class RankList : ListofRole { }

    public class ListofCountryBranches : CountryBranch { }

    public class ListState : StateBranch { }

    public class BranchTimeZoneList : BranchTimeZoneListBranch { }

    public class CustomerOrderData : OrderDetails { }

    public class OrderData : OrderDetails { }

    public class EditLoadOutOrderData : LoadOutOrderData { }

    /// <summary>
    /// Has no base and no members, so an instance carries no data at all.
    /// </summary>
    public class GetLocationId { }
}
