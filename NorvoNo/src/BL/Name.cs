/*
 * Holds first name, last name and salutation. SetName copies all three from another IName,
 * overwriting existing values even with nulls.
 */
namespace NorvoNo.BL
{
    public class Name : IName
    {
        public string FIRST_NAME { get; set; }
        public string LAST_NAME { get; set; }
        public string SALUTATION { get; set; }

        public void SetName( IName name )
        {
            FIRST_NAME = name.FIRST_NAME;
            LAST_NAME = name.LAST_NAME;
            SALUTATION = name.SALUTATION;
        }
    }
}
