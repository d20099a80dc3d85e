/*
 * Generic outcome holder: success flag, payload of type T, error text.
 */
namespace NorvoNo
{
    public class DataRingResult<T>
    {
        public bool Success { get; set; }
        public T Data { get; set; }
        public string ErrorMessage { get; set; }
    }
}
