/*
 * Models reading and adding order containers. GetContainerResponse wraps ContainerData, which
 * holds the order's container and department fields along with ContainerList and DepartmentList
 * lookups. AddContainerReq repeats just the four scalar fields OrderID, CompanyContainerID, Count
 * and DepartmentID, so a request can be built by copying them from ContainerData. AddContainerResp
 * returns an untyped Data.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetContainerResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public ContainerData Data { get; set; }

    }
    public class ContainerData
    {
        public int OrderID { get; set; }
        public int CompanyContainerID { get; set; }
        public int Count { get; set; }
        public int DepartmentID { get; set; }
        public List<ContainerList> ContainerList { get; set; }
        public List<DepartmentList> DepartmentList { get; set; }
    }

    public class AddContainerReq
    {
        public int OrderID { get; set; }
        public int CompanyContainerID { get; set; }
        public int Count { get; set; }
        public int DepartmentID { get; set; }
    }
    public class AddContainerResp
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }

    }
}
