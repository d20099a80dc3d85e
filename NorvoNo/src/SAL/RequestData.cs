/*
 * Pairs a request payload of any type with the content type string it is sent as.
 */
namespace NorvoNo.SAL
{
    public class RequestData<T>
    {
        public T Data { get; set; }
        public string ContentType { get; set; }
        public RequestData(T data, string contentType)
        {
            this.Data = data;
            this.ContentType = contentType;
        }
    }
}
