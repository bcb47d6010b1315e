/*
 * The reply parsed from jiVal; InstallTask reads only S, which is positive when the code is
 * accepted, and N.
 */
using Newtonsoft.Json;

namespace jiInstall
    {
    class ValidateResponse
        {
        public int S;                      // School number
        public bool I;
        public int C;
        public int L;
        public string N = "";             // Lab names separated by '@'
        }
    }
