/*
 * State list reply; Data is an ObservableCollection of State, so a bound picker sees item
 * additions and removals.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using System.Collections.ObjectModel;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class GetStateResponse
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public ObservableCollection<State> Data { get; set; }
    }


}
