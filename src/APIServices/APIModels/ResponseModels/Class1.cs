/*
 * Declares an empty internal class with no members in the response models namespace.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    internal class Class1
    {
    }
}
