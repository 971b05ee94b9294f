/*
 * Property bag holding a result flag, a message, text content and raw bytes.
 */
namespace Models.Http
{
    public class WebBaseResponse
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public string Content { get; set; }
        public byte[] ByteData { get; set; }
    }
}
