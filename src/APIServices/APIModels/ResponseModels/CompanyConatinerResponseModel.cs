/*
 * Wraps the company container list response: a code, a message and a list of Container entries.
 */
using System.Collections.Generic;

namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class CompanyConatinerResponseModel
    {
        public int code { get; set; }
        public string message { get; set; }
        public List<Container> data { get; set; }
    }
}
