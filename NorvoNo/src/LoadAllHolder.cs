/*
 * Marks the "load all" row of a group and carries the options needed to load the rest of it.
 */
namespace NorvoNo
{
    public class LoadAllHolder
    {
        public LoadAllOptions LoadAllOptions { get; set; }
    }
}
