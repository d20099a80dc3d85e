/*
 * Normal aliases Medium, so both equal two; Low starts at one.
 */
namespace NorvoNo
{
    public enum TaskPriority
    {
        Low = 1,
        Medium = 2,
        High = 3,
        Normal = Medium
    }
}
