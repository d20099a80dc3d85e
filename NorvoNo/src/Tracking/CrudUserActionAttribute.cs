/*
 * Declares a class attribute that pairs a CrudType with a UserAction. AllowMultiple lets one class
 * carry several such pairs.
 */
namespace NorvoNo.Tracking
{
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class CrudUserActionAttribute : System.Attribute
    {
        public CrudUserActionAttribute(CrudType crudType, UserAction userAction)
        {
            CrudType = crudType;
            UserAction = userAction;
        }

        public CrudType CrudType { get; private set; }

        public UserAction UserAction { get; private set; }
    }
}
