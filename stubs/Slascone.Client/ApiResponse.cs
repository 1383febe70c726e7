// Stand-in for Slascone.Client's ApiResponse<T> and its error object: the Slascone SDK is served by
// no registry here. Only the members the licence libraries (010, 001) read and set.
namespace Slascone.Client
{
    public class ApiResponse<T>
    {
        public int StatusCode { get; set; }
        public string Message { get; set; }
        public ErrorResultObjects Error { get; set; }
        public T Result { get; set; }
    }

    public class ErrorResultObjects
    {
        public int Id { get; set; }
        public string Message { get; set; }
    }
}
