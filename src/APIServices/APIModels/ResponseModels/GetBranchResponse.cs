/*
 * Branch list reply whose Data is a List of Branch records from the request model namespace.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetBranchResponse
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public List<Branch> Data { get; set; }
    }
}
