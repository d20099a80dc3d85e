/*
 * The four HTTP verbs that IAPIRequestHandler takes as a parameter.
 */
namespace NorvoNo
{
    public enum HttpMethod
    {
        Get, Post, Put, Delete
    }
}
