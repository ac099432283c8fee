/*
 * Declares JoinLoadOutOrderModel, a type with no members of its own.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class JoinLoadOutOrderModel
    {
    }
}
