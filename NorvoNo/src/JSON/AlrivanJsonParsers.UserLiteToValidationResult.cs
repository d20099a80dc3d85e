/*
 * Turns JSON into user summaries, user permission sets and validation results, and finishes lists
 * of analytics event batches, as one part of a partial parser class. Each type has a field reader
 * that matches one JSON field name, sets the matching property and returns true, or returns false
 * for a name it does not handle. ReadAllFields and ReadList drive these readers over an object or
 * an array. Batches and permissions then pass through an InitializeApiResponse overload that walks
 * their nested children once every field has been read.
 */
using System.Collections.Generic;

using NorvoNo.BL;

namespace NorvoNo.JSON
{
    public partial class AlrivanJsonParsers : JsonParserBase
    {
        public List<UserAnalyticsEventBatch> ReadListOfUserAnalyticsEventBatch()
        {
            var listOfUserAnalyticsEventBatch = ReadList<UserAnalyticsEventBatch>(ReadFieldOfUserAnalyticsEventBatch);

            // A null list is returned unchanged. Otherwise each batch gets its post-read step.
            if (listOfUserAnalyticsEventBatch != null)
                foreach (var item in listOfUserAnalyticsEventBatch)
                    InitializeApiResponse(item);

            return listOfUserAnalyticsEventBatch;
        }

        private static void InitializeApiResponse(UserAnalyticsEventBatch x)
        {
            // A batch without EVENTS is skipped. Each event goes to the InitializeApiResponse
            // overload for its own type.
            if (x.EVENTS != null)
                foreach (var item in x.EVENTS)
                    InitializeApiResponse(item);
        }

        private bool ReadFieldOfUserLite(string field, UserLite x)
        {
            // Returning false tells the calling loop that this reader did not consume the field.
            switch (field)
            {
                case "USER_ID":
                    x.USER_ID = ReadValueLong();
                    return true;
                case "CONTACT_ID":
                    x.CONTACT_ID = ReadValueLong();
                    return true;
                case "NAME":
                    x.NAME = ReadValueText();
                    return true;
                case "EMAIL_ADDRESS":
                    x.EMAIL_ADDRESS = ReadValueText();
                    return true;
                case "ACTIVE":
                    x.ACTIVE = ReadValueBoolean();
                    return true;
                case "IS_QUEUE_USER":
                    x.IS_QUEUE_USER = ReadValueBoolean();
                    return true;
                case "QUEUE_OBJECT_NAME":
                    x.QUEUE_OBJECT_NAME = ReadValueText();
                    return true;
                case "PRODUCT_TYPES":
                    x.PRODUCT_TYPES = ReadListText();
                    return true;
                default:
                    return false;
            }
        }

        public UserLite ReadSingleUserLite()
        {
            var singleUserLite = new UserLite();

            ReadAllFields(singleUserLite, ReadFieldOfUserLite);

            return singleUserLite;
        }

        public List<UserLite> ReadListOfUserLite()
        {
            var listOfUserLite = ReadList<UserLite>(ReadFieldOfUserLite);

            return listOfUserLite;
        }

        private bool ReadFieldOfUserPermissions(string field, UserPermissions x)
        {
            switch (field)
            {
                case "USER_ID":
                    // Here USER_ID is read as an int, while UserLite reads its USER_ID as a long.
                    x.USER_ID = ReadValueInt();
                    // ID is kept equal to USER_ID, so the permission set is identified by its
                    // user.
                    x.ID = x.USER_ID;
                    return true;
                case "OBJECT_PERMISSIONS":
                    x.OBJECT_PERMISSIONS = ReadListOfObjectPermissions();
                    return true;
                default:
                    return false;
            }
        }

        public UserPermissions ReadSingleUserPermissions()
        {
            var singleUserPermissions = new UserPermissions();

            ReadAllFields(singleUserPermissions, ReadFieldOfUserPermissions);

            // This runs only after all fields are read, so JSON field order does not matter. If
            // OBJECT_PERMISSIONS came before USER_ID, stamping during the field reads would copy 0
            // into every child.
            InitializeApiResponse(singleUserPermissions);

            return singleUserPermissions;
        }

        public List<UserPermissions> ReadListOfUserPermissions()
        {
            var listOfUserPermissions = ReadList<UserPermissions>(ReadFieldOfUserPermissions);

            if (listOfUserPermissions != null)
                foreach (var item in listOfUserPermissions)
                    InitializeApiResponse(item);

            return listOfUserPermissions;
        }

        private static void InitializeApiResponse(UserPermissions x)
        {
            // Each child permission is stamped with its owner's id. For example, user 42 with
            // three object permissions gives all three a USER_ID of 42.
            if (x.OBJECT_PERMISSIONS != null)
                foreach (var item in x.OBJECT_PERMISSIONS)
                    item.USER_ID = x.USER_ID;

            // The parent's own setup runs after its children are stamped.
            x.InitializeApiResponse();
        }

        private bool ReadFieldOfValidationResult(string field, ValidationResult x)
        {
            switch (field)
            {
                case "FIELD_NAME":
                    x.FIELD_NAME = ReadValueText();
                    return true;
                case "MESSAGE":
                    x.MESSAGE = ReadValueText();
                    return true;
                default:
                    return false;
            }
        }

        public ValidationResult ReadSingleValidationResult()
        {
            var singleValidationResult = new ValidationResult();

            ReadAllFields(singleValidationResult, ReadFieldOfValidationResult);

            return singleValidationResult;
        }

        public List<ValidationResult> ReadListOfValidationResult()
        {
            // Validation results need no post-read step, so the list from ReadList is returned as
            // is.
            var listOfValidationResult = ReadList<ValidationResult>(ReadFieldOfValidationResult);

            return listOfValidationResult;
        }
    }
}
