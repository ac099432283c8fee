namespace BELVEVAN.APIServices.APIModels.RequestModels
{
    // Option types that the request models name; where a type of the same shape exists under
    // another name, these derive from it.

    public class Statedetails : EditState { }

    public class Countrydetails : EditCountry { }

    public class CustomerAdminCompany { }

    public class PersonType { }

    public class WorkList { }

    public class CommunicationList { }

    // Request bodies that are always sent as the JSON literal null.

    public class DeleteBranchAdminRequest { }

    public class DeleteBranchRequest { }
}
