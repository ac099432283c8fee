/*
 * Container type reply: data holds the containers list, a separate totalContainers count, a note
 * and the customer name; totalContainers is a plain field, not computed from the list.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetContainerTypeListResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public ContainerTypeListData data { get; set; }
    }

    public class ContainerTypeListData
    {
        public List<ContainerTypeModel> containers { get; set; }
        public int totalContainers { get; set; }
        public string note { get; set; }
        public string customerName { get; set; }
    }
}
