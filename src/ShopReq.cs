/*
 * Five string fields, each defaulting to empty so none serializes as null.
 */
using Newtonsoft.Json;

namespace jiInstall
    {
    class ShopReq
        {
        public string T = "";
        public string N = "";
        public string E = "";
        public string I = "";
        public string A = "";
        }
    }
