namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    /// <summary>
    /// A container type choice of the customer view's detail popup. A Value of 1 hides the pieces
    /// field.
    /// </summary>
    public class ContainerTypeList
    {
        public string Text { get; set; }
        public int Value { get; set; }
    }
}
