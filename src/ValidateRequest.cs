/*
 * The body sent to jiVal: InstallTask fills T with an aesE token, S with the code, and I.
 */
using Newtonsoft.Json;

namespace jiInstall
    {
    class ValidateRequest
        {
        public string T = "";              // Token
        public string S = "";              // Code
        public string I = "";              // Key
        }
    }
