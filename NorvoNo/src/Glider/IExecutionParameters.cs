namespace NorvoNo.Glider
{
    /// <summary>
    /// Parameters of an operation run on one record; the method decides the request verb.
    /// </summary>
    public interface IExecutionParameters
    {
        ExecutionMethod ExecutionMethod { get; }
    }
}
