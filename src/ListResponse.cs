/*
 * Holds an integer ID and a text tx as public fields Json.NET can fill.
 */
using Newtonsoft.Json;

namespace jiInstall
    {
    class ListResponse
        {
        public int ID;
        public string tx = "";
        }
    }
