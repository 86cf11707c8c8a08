/*
 * Deserializes a JSON string into T by encoding it as UTF-8 and reading it with
 * DataContractJsonSerializer; malformed JSON throws to the caller.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace SYBEVAN.Common.GoogleIntegration.Reader
{
    public class CommonJsonReader<T>
    {
        public T ReadResponse(string response)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(T));
            using (var responseStream = new MemoryStream(Encoding.UTF8.GetBytes(response)))
            {
                return (T) jsonSerializer.ReadObject(responseStream);
            }
        }
    }
}
