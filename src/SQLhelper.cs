/*
 * Provides the helpers for talking to the validation service. One posts JSON and returns the raw
 * response body, and the other two turn a string into a Base64 AES token and back using the same
 * key and IV, so aesD reverses aesE. InstallTask uses aesE for the request token and
 * azure_function_call for validation.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace jiInstall
    {
    class SQLhelper
        {

        //Send JSON request to Azure function
        public string azure_function_call(string json, string api)
            {
            string response = "0";
            try
                {
                // The JI_API_URL environment variable overrides the base address, and api is
                // appended directly, so the base must end with '/'; e.g. "jiVal" gives
                // ".../api/jiVal".
                var httpWebRequest = (HttpWebRequest)WebRequest.Create((Environment.GetEnvironmentVariable("JI_API_URL") ?? "https://functions-host.example/api/") + api);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";

                // Disposing the writer closes the request stream, so the whole body is sent before
                // GetResponse.
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                    streamWriter.Write(json);
                    }

                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var stream = httpResponse.GetResponseStream())
                    {
                    using (StreamReader reader = new StreamReader(stream))
                        {
                        response = reader.ReadToEnd();
                        }
                    }
                }
            catch (Exception)
                {
                }
            return response;
            }


        //AES encryption token
        public string aesE(string input)
            {

            Byte[] iv = new byte[16];
            Byte[] output;

            //Specify AES key
            string keyString = "REPLACE_WITH_32_CHAR_AES_KEY_000";

            using (Aes aesAlg = Aes.Create())
                {
                aesAlg.Key = UTF8Encoding.UTF8.GetBytes(keyString);
                aesAlg.IV = iv;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
                using (MemoryStream msEncrypt = new MemoryStream())
                    {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        {
                        // Disposing the writer flushes the CryptoStream and writes the final
                        // padded block, so ToArray runs only after the writer is closed.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                            {
                            swEncrypt.Write(input);
                            }
                        output = msEncrypt.ToArray();
                        }
                    }
                }
            return Convert.ToBase64String(output);
            }


        //AES decryption token
        public string aesD(string input)
            {

            //Specify AES key
            Byte[] iv = new byte[16];
            // The key and IV must match aesE or the round trip fails.
            string keyString = "REPLACE_WITH_32_CHAR_AES_KEY_000";
            Byte[] data;
            try
                {
                data = Convert.FromBase64String(input);
                }
            catch (Exception)
                {
                return "";
                }
            using (Aes aesAlg = Aes.Create())
                {
                aesAlg.Key = UTF8Encoding.UTF8.GetBytes(keyString);
                aesAlg.IV = iv;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msDecrypt = new MemoryStream(data))
                    {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {
                            return srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }
        }
    }
