/*
 * A data holder with public fields T, L and C, which Json.NET serializes by name.
 */
using Newtonsoft.Json;

namespace jiInstall
    {
    class ListRequest
        {
        public string T = "";
        public string L = "";
        public int C;
        }
    }
