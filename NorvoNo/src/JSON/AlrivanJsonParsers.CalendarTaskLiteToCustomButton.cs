/*
 * Maps named JSON fields onto business objects from NorvoNo.BL, one object type at a time, as one
 * piece of a partial parser class. Each type follows the same pattern: a private ReadFieldOf
 * callback switches on the field name and reads exactly one value per matched name; a ReadSingle
 * method creates a fresh object and hands it to ReadAllFields with that callback; a ReadListOf
 * method passes the same callback to ReadList. Some types then get a static InitializeApiResponse
 * post-pass, which copies a parent key onto child records and walks into nested objects. Because
 * that pass runs only after all fields are read, the order of fields in the JSON does not matter.
 * Country and Currency lists also get IDs numbered by their position in the list.
 */
namespace NorvoNo.JSON
{
    using System.Collections.Generic;
    using NorvoNo.BL;
    using NorvoNo.Glider;

    public partial class AlrivanJsonParsers : JsonParserBase
    {
        /// <summary>
        /// Creates an empty CalendarStatistics and lets ReadAllFields feed each field name to
        /// ReadFieldOfCalendarStatistics. There is no post-pass for this type, so the object is
        /// returned exactly as the callback filled it.
        /// </summary>
        public CalendarStatistics ReadSingleCalendarStatistics()
        {
            var result = new CalendarStatistics();
            ReadAllFields(result, ReadFieldOfCalendarStatistics);
            return result;
        }

        /// <summary>
        /// Uses the same field callback as the single-object reader, so an element in a list is
        /// filled exactly like a lone object.
        /// </summary>
        public List<CalendarStatistics> ReadListOfCalendarStatistics()
        {
            return ReadList<CalendarStatistics>(ReadFieldOfCalendarStatistics);
        }

        /// <summary>
        /// Matches the exact, case-sensitive field name and returns true once it has stored the
        /// value. Any other name returns false without reading anything, so x is left unchanged.
        /// Both dates go through the nullable date reader. The DATE_CREATED_UTC fields of other
        /// types use the plain ReadValueDate instead.
        /// </summary>
        bool ReadFieldOfCalendarTaskLite(string field, CalendarTaskLite x)
        {
            switch (field)
            {
                case "TASK_ID":
                    x.TASK_ID = ReadValueLong();
                    return true;
                case "TITLE":
                    x.TITLE = ReadValueText();
                    return true;
                case "DUE_DATE":
                    x.DUE_DATE = ReadValueDateNullable();
                    return true;
                case "START_DATE":
                    x.START_DATE = ReadValueDateNullable();
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a fresh CalendarTaskLite for each call, so fields missing from the JSON keep the
        /// values the new object starts with.
        /// </summary>
        public CalendarTaskLite ReadSingleCalendarTaskLite()
        {
            var result = new CalendarTaskLite();
            ReadAllFields(result, ReadFieldOfCalendarTaskLite);
            return result;
        }

        public List<CalendarTaskLite> ReadListOfCalendarTaskLite()
        {
            return ReadList<CalendarTaskLite>(ReadFieldOfCalendarTaskLite);
        }

        /// <summary>
        /// CheckRecords has a single field. IDS is read in one call as a list of longs by
        /// ReadListLong, not element by element through a callback.
        /// </summary>
        bool ReadFieldOfCheckRecords(string field, CheckRecords x)
        {
            switch (field)
            {
                case "IDS":
                    x.IDS = ReadListLong();
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only IDS is recognised. Any other field name makes the callback return false and leaves
        /// the object untouched.
        /// </summary>
        public CheckRecords ReadSingleCheckRecords()
        {
            var result = new CheckRecords();
            ReadAllFields(result, ReadFieldOfCheckRecords);
            return result;
        }

        public List<CheckRecords> ReadListOfCheckRecords()
        {
            return ReadList<CheckRecords>(ReadFieldOfCheckRecords);
        }

        /// <summary>
        /// Maps attachment fields by name. FILE_ID is written both to its own property and to the
        /// shared ID property; every other case sets only the one property it names.
        /// </summary>
        bool ReadFieldOfCloudFileAttachment(string field, CloudFileAttachment x)
        {
            switch (field)
            {
                case "FILE_ID":
                    x.FILE_ID = ReadValueLong();
                    // Copies the key into ID straight after reading it, so FILE_ID 42 gives ID 42.
                    // If FILE_ID never appears in the JSON, this method never sets ID.
                    x.ID = x.FILE_ID;
                    return true;
                case "CLOUD_PROVIDER":
                    x.CLOUD_PROVIDER = ReadValueText();
                    return true;
                case "FILE_NAME":
                    x.FILE_NAME = ReadValueText();
                    return true;
                case "URL":
                    x.URL = ReadValueText();
                    return true;
                case "OWNER_USER_ID":
                    // User ids are read as int here, while file and record ids in this callback
                    // are read as long.
                    x.OWNER_USER_ID = ReadValueInt();
                    return true;
                case "DATE_CREATED_UTC":
                    // Creation time uses the non-nullable date reader.
                    x.DATE_CREATED_UTC = ReadValueDate();
                    return true;
                case "CAN_EDIT":
                    x.CAN_EDIT = ReadValueBoolean();
                    return true;
                case "CAN_DELETE":
                    x.CAN_DELETE = ReadValueBoolean();
                    return true;
                case "RECORD_TYPE":
                    x.RECORD_TYPE = ReadValueText();
                    return true;
                case "RECORD_ID":
                    x.RECORD_ID = ReadValueLong();
                    return true;
                case "AUTHOR":
                    x.AUTHOR = ReadValueText();
                    return true;
            }

            return false;
        }

        public CloudFileAttachment ReadSingleCloudFileAttachment()
        {
            var result = new CloudFileAttachment();
            ReadAllFields(result, ReadFieldOfCloudFileAttachment);
            return result;
        }

        public List<CloudFileAttachment> ReadListOfCloudFileAttachment()
        {
            return ReadList<CloudFileAttachment>(ReadFieldOfCloudFileAttachment);
        }

        /// <summary>
        /// Maps comment fields by name. COMMENT_ID is mirrored into ID the same way the attachment
        /// key is. EMAIL_ID, NOTE_ID and TASK_ID each use the nullable long reader, so each link to
        /// a parent record is read independently of the others.
        /// </summary>
        bool ReadFieldOfComment(string field, Comment x)
        {
            switch (field)
            {
                case "COMMENT_ID":
                    x.COMMENT_ID = ReadValueLong();
                    x.ID = x.COMMENT_ID;
                    return true;
                case "BODY":
                    x.BODY = ReadValueText();
                    return true;
                case "OWNER_USER_ID":
                    x.OWNER_USER_ID = ReadValueInt();
                    return true;
                case "DATE_CREATED_UTC":
                    x.DATE_CREATED_UTC = ReadValueDate();
                    return true;
                case "DATE_UPDATED_UTC":
                    x.DATE_UPDATED_UTC = ReadValueDate();
                    return true;
                case "EMAIL_ID":
                    x.EMAIL_ID = ReadValueLongNullable();
                    return true;
                case "NOTE_ID":
                    x.NOTE_ID = ReadValueLongNullable();
                    return true;
                case "TASK_ID":
                    x.TASK_ID = ReadValueLongNullable();
                    return true;
                case "RELATED":
                    // RELATED is a nested object. ReadValueObject is given ReadSingleRelated as
                    // the reader for it, and any further set-up of that object is left to
                    // InitializeApiResponse.
                    x.RELATED = ReadValueObject(ReadSingleRelated);
                    return true;
                case "CAN_EDIT":
                    x.CAN_EDIT = ReadValueBoolean();
                    return true;
                case "CAN_DELETE":
                    x.CAN_DELETE = ReadValueBoolean();
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Fields are read first and the post-pass runs second, so RELATED is complete before
        /// InitializeApiResponse inspects it.
        /// </summary>
        public Comment ReadSingleComment()
        {
            var result = new Comment();
            ReadAllFields(result, ReadFieldOfComment);
            InitializeApiResponse(result);
            return result;
        }

        /// <summary>
        /// The null check skips the loop when ReadList yields no list. Otherwise every comment gets
        /// the same post-pass as a single comment, in list order.
        /// </summary>
        public List<Comment> ReadListOfComment()
        {
            var result = ReadList<Comment>(ReadFieldOfComment);

            if (result != null)
            {
                foreach (var x in result)
                {
                    InitializeApiResponse(x);
                }
            }

            return result;
        }

        /// <summary>
        /// A comment has only one nested object to set up. The call goes to the
        /// InitializeApiResponse overload for the type of RELATED, which is picked by its parameter
        /// type, and is skipped when RELATED is null.
        /// </summary>
        static void InitializeApiResponse(Comment x)
        {
            if (x.RELATED != null)
            {
                InitializeApiResponse(x.RELATED);
            }
        }

        /// <summary>
        /// Reads both a numeric RECORD_ID and a TEXT_RECORD_ID. Each is stored only if present, and
        /// this method does not require either one or check which is set.
        /// </summary>
        bool ReadFieldOfCompositeRecordKey(string field, CompositeRecordKey x)
        {
            switch (field)
            {
                case "RECORD_TYPE":
                    x.RECORD_TYPE = ReadValueText();
                    return true;
                case "RECORD_ID":
                    x.RECORD_ID = ReadValueLong();
                    return true;
                case "TEXT_RECORD_ID":
                    x.TEXT_RECORD_ID = ReadValueText();
                    return true;
            }

            return false;
        }

        /// <summary>
        /// No post-pass runs for this type, so the key comes back as read.
        /// </summary>
        public CompositeRecordKey ReadSingleCompositeRecordKey()
        {
            var result = new CompositeRecordKey();
            ReadAllFields(result, ReadFieldOfCompositeRecordKey);
            return result;
        }

        public List<CompositeRecordKey> ReadListOfCompositeRecordKey()
        {
            return ReadList<CompositeRecordKey>(ReadFieldOfCompositeRecordKey);
        }

        /// <summary>
        /// Maps the full contact record by name. Scalar fields are read directly, and CONTACT_ID is
        /// mirrored into ID. DATES, TAGS, LINKS, CONTACTLINKS and CUSTOMFIELDS are each read by
        /// their own list reader. RELATED, EDIT_LAYOUT and DETAIL_LAYOUT are each read through
        /// ReadValueObject. Child records are not linked back to the contact here; that is left to
        /// InitializeApiResponse.
        /// </summary>
        bool ReadFieldOfContact(string field, Contact x)
        {
            switch (field)
            {
                case "CONTACT_ID":
                    x.CONTACT_ID = ReadValueLong();
                    // Mirrors the contact key into ID as soon as it is read, so CONTACT_ID 7 gives
                    // ID 7.
                    x.ID = x.CONTACT_ID;
                    return true;
                case "SALUTATION":
                    x.SALUTATION = ReadValueText();
                    return true;
                case "FIRST_NAME":
                    x.FIRST_NAME = ReadValueText();
                    return true;
                case "LAST_NAME":
                    x.LAST_NAME = ReadValueText();
                    return true;
                case "IMAGE_URL":
                    x.IMAGE_URL = ReadValueText();
                    return true;
                case "BACKGROUND":
                    x.BACKGROUND = ReadValueText();
                    return true;
                case "DEFAULT_LINKED_ORGANISATION":
                    // Optional references such as the default organisation and visible team use
                    // the nullable long reader.
                    x.DEFAULT_LINKED_ORGANISATION = ReadValueLongNullable();
                    return true;
                case "VISIBLE_TO":
                    x.VISIBLE_TO = ReadValueText();
                    return true;
                case "VISIBLE_TEAM_ID":
                    x.VISIBLE_TEAM_ID = ReadValueLongNullable();
                    return true;
                case "VISIBLE_USER_IDS":
                    x.VISIBLE_USER_IDS = ReadValueText();
                    return true;
                case "OWNER_USER_ID":
                    x.OWNER_USER_ID = ReadValueInt();
                    return true;
                case "DATE_CREATED_UTC":
                    x.DATE_CREATED_UTC = ReadValueDate();
                    return true;
                case "DATE_UPDATED_UTC":
                    x.DATE_UPDATED_UTC = ReadValueDate();
                    return true;
                case "CUSTOMFIELDS":
                    // Custom field values come as a list read by ReadListOfField, separate from
                    // CUSTOMFIELDS_METADATA further down.
                    x.CUSTOMFIELDS = ReadListOfField();
                    return true;
                case "TITLE":
                    x.TITLE = ReadValueText();
                    return true;
                case "ORGANIZATION_NAME":
                    x.ORGANIZATION_NAME = ReadValueText();
                    return true;
                case "DATES":
                    // Dates and tags are only collected here. If CONTACT_ID came later in the JSON
                    // than DATES or TAGS, stamping the contact id inside this case would use a
                    // value not yet read. The stamping therefore happens in InitializeApiResponse,
                    // after every field is in.
                    x.DATES = ReadListOfContactDate();
                    return true;
                case "TAGS":
                    x.TAGS = ReadListOfContactTag();
                    return true;
                case "LINKS":
                    x.LINKS = ReadListOfLink();
                    return true;
                case "CONTACTLINKS":
                    x.CONTACTLINKS = ReadListOfContactLink();
                    return true;
                case "RELATED":
                    x.RELATED = ReadValueObject(ReadSingleRelated);
                    return true;
                case "CAN_EDIT":
                    x.CAN_EDIT = ReadValueBoolean();
                    return true;
                case "CAN_DELETE":
                    x.CAN_DELETE = ReadValueBoolean();
                    return true;
                case "FOLLOW_ID":
                    x.FOLLOW_ID = ReadValueLongNullable();
                    return true;
                case "LAST_ACTIVITY_DATE_UTC":
                    // Activity dates use the nullable date reader, unlike DATE_CREATED_UTC and
                    // DATE_UPDATED_UTC above.
                    x.LAST_ACTIVITY_DATE_UTC = ReadValueDateNullable();
                    return true;
                case "NEXT_ACTIVITY_DATE_UTC":
                    x.NEXT_ACTIVITY_DATE_UTC = ReadValueDateNullable();
                    return true;
                case "SOCIAL_LINKEDIN":
                    x.SOCIAL_LINKEDIN = ReadValueText();
                    return true;
                case "SOCIAL_FACEBOOK":
                    x.SOCIAL_FACEBOOK = ReadValueText();
                    return true;
                case "SOCIAL_TWITTER":
                    x.SOCIAL_TWITTER = ReadValueText();
                    return true;
                case "DATE_OF_BIRTH":
                    x.DATE_OF_BIRTH = ReadValueDateNullable();
                    return true;
                case "PHONE":
                    x.PHONE = ReadValueText();
                    return true;
                case "PHONE_HOME":
                    x.PHONE_HOME = ReadValueText();
                    return true;
                case "PHONE_MOBILE":
                    x.PHONE_MOBILE = ReadValueText();
                    return true;
                case "PHONE_OTHER":
                    x.PHONE_OTHER = ReadValueText();
                    return true;
                case "PHONE_ASSISTANT":
                    x.PHONE_ASSISTANT = ReadValueText();
                    return true;
                case "PHONE_FAX":
                    x.PHONE_FAX = ReadValueText();
                    return true;
                case "EMAIL_ADDRESS":
                    x.EMAIL_ADDRESS = ReadValueText();
                    return true;
                case "ASSISTANT_NAME":
                    x.ASSISTANT_NAME = ReadValueText();
                    return true;
                case "ADDRESS_MAIL_STREET":
                    x.ADDRESS_MAIL_STREET = ReadValueText();
                    return true;
                case "ADDRESS_MAIL_CITY":
                    x.ADDRESS_MAIL_CITY = ReadValueText();
                    return true;
                case "ADDRESS_MAIL_STATE":
                    x.ADDRESS_MAIL_STATE = ReadValueText();
                    return true;
                case "ADDRESS_MAIL_POSTCODE":
                    x.ADDRESS_MAIL_POSTCODE = ReadValueText();
                    return true;
                case "ADDRESS_MAIL_COUNTRY":
                    x.ADDRESS_MAIL_COUNTRY = ReadValueText();
                    return true;
                case "ADDRESS_MAIL_LAT":
                    // Coordinates are nullable doubles, so a mailing address can be stored with or
                    // without a position.
                    x.ADDRESS_MAIL_LAT = ReadValueDoubleNullable();
                    return true;
                case "ADDRESS_MAIL_LONG":
                    x.ADDRESS_MAIL_LONG = ReadValueDoubleNullable();
                    return true;
                case "ADDRESS_OTHER_STREET":
                    x.ADDRESS_OTHER_STREET = ReadValueText();
                    return true;
                case "ADDRESS_OTHER_CITY":
                    x.ADDRESS_OTHER_CITY = ReadValueText();
                    return true;
                case "ADDRESS_OTHER_STATE":
                    x.ADDRESS_OTHER_STATE = ReadValueText();
                    return true;
                case "ADDRESS_OTHER_POSTCODE":
                    x.ADDRESS_OTHER_POSTCODE = ReadValueText();
                    return true;
                case "ADDRESS_OTHER_COUNTRY":
                    x.ADDRESS_OTHER_COUNTRY = ReadValueText();
                    return true;
                case "ADDRESS_OTHER_LAT":
                    x.ADDRESS_OTHER_LAT = ReadValueDoubleNullable();
                    return true;
                case "ADDRESS_OTHER_LONG":
                    x.ADDRESS_OTHER_LONG = ReadValueDoubleNullable();
                    return true;
                case "CUSTOMFIELDS_METADATA":
                    // The metadata list and both layout objects are read here and set up later by
                    // the matching InitializeApiResponse overloads.
                    x.CUSTOMFIELDS_METADATA = ReadListOfLookupEntityFieldDefinition();
                    return true;
                case "EDIT_LAYOUT":
                    x.EDIT_LAYOUT = ReadValueObject(ReadSingleScreenLayoutMetadata);
                    return true;
                case "DETAIL_LAYOUT":
                    x.DETAIL_LAYOUT = ReadValueObject(ReadSingleScreenLayoutMetadata);
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The order matters: all fields must be read before InitializeApiResponse, because the
        /// post-pass needs CONTACT_ID together with the child lists and nested objects.
        /// </summary>
        public Contact ReadSingleContact()
        {
            var result = new Contact();
            ReadAllFields(result, ReadFieldOfContact);
            InitializeApiResponse(result);
            return result;
        }

        /// <summary>
        /// Each contact in the list gets the same post-pass as a single contact. The null check
        /// skips the loop when ReadList yields no list.
        /// </summary>
        public List<Contact> ReadListOfContact()
        {
            var result = ReadList<Contact>(ReadFieldOfContact);

            if (result != null)
            {
                foreach (var x in result)
                {
                    InitializeApiResponse(x);
                }
            }

            return result;
        }

        /// <summary>
        /// Links child records back to their contact and prepares the nested objects. For example,
        /// a contact with CONTACT_ID 7 and two DATES entries ends with both dates holding
        /// CONTACT_ID 7. If CONTACT_ID was absent from the JSON, the children get whatever value
        /// the new Contact started with.
        /// </summary>
        static void InitializeApiResponse(Contact x)
        {
            if (x.DATES != null)
            {
                foreach (ContactDate date in x.DATES)
                { date.CONTACT_ID = x.CONTACT_ID; }
            }

            // Tags get the same back-link as dates, because a tag's callback reads only TAG_NAME.
            if (x.TAGS != null)
            {
                foreach (ContactTag tag in x.TAGS)
                { tag.CONTACT_ID = x.CONTACT_ID; }
            }

            // Nested objects go to the InitializeApiResponse overload for their own type, and each
            // step is skipped when that object or list is null.
            if (x.RELATED != null)
            {
                InitializeApiResponse(x.RELATED);
            }

            if (x.CUSTOMFIELDS_METADATA != null)
            {
                foreach (var z in x.CUSTOMFIELDS_METADATA)
                {
                    InitializeApiResponse(z);
                }
            }

            if (x.EDIT_LAYOUT != null)
            {
                InitializeApiResponse(x.EDIT_LAYOUT);
            }

            if (x.DETAIL_LAYOUT != null)
            {
                InitializeApiResponse(x.DETAIL_LAYOUT);
            }

            // The contact's own instance method runs last, after its dates, tags, related object,
            // metadata and layouts have been processed.
            x.InitializeApiResponse();
        }

        /// <summary>
        /// Maps one contact date. DATE_ID is mirrored into ID. CONTACT_ID is not among the fields
        /// read here; the owning contact's post-pass sets it.
        /// </summary>
        bool ReadFieldOfContactDate(string field, ContactDate x)
        {
            switch (field)
            {
                case "DATE_ID":
                    x.DATE_ID = ReadValueLong();
                    x.ID = x.DATE_ID;
                    return true;
                case "OCCASION_NAME":
                    x.OCCASION_NAME = ReadValueText();
                    return true;
                case "OCCASION_DATE":
                    // The occasion date is nullable, while both yearly flags are plain booleans.
                    x.OCCASION_DATE = ReadValueDateNullable();
                    return true;
                case "REPEAT_YEARLY":
                    x.REPEAT_YEARLY = ReadValueBoolean();
                    return true;
                case "CREATE_TASK_YEARLY":
                    x.CREATE_TASK_YEARLY = ReadValueBoolean();
                    return true;
            }

            return false;
        }

        public ContactDate ReadSingleContactDate()
        {
            var result = new ContactDate();
            ReadAllFields(result, ReadFieldOfContactDate);
            return result;
        }

        public List<ContactDate> ReadListOfContactDate()
        {
            return ReadList<ContactDate>(ReadFieldOfContactDate);
        }

        /// <summary>
        /// An import has only the CONTACTS list. ReadListOfContact reads it, which already runs the
        /// contact post-pass on each element.
        /// </summary>
        bool ReadFieldOfContactImport(string field, ContactImport x)
        {
            switch (field)
            {
                case "CONTACTS":
                    x.CONTACTS = ReadListOfContact();
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the import's fields, then runs the import post-pass over the contacts it holds.
        /// </summary>
        public ContactImport ReadSingleContactImport()
        {
            var result = new ContactImport();
            ReadAllFields(result, ReadFieldOfContactImport);
            InitializeApiResponse(result);
            return result;
        }

        public List<ContactImport> ReadListOfContactImport()
        {
            var result = ReadList<ContactImport>(ReadFieldOfContactImport);

            if (result != null)
            {
                foreach (var x in result)
                {
                    InitializeApiResponse(x);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the Contact post-pass on every contained contact, so dates and tags inside an
        /// import are linked to their contact too. A null CONTACTS list is skipped.
        /// </summary>
        static void InitializeApiResponse(ContactImport x)
        {
            if (x.CONTACTS != null)
            {
                foreach (var x1 in x.CONTACTS)
                {
                    InitializeApiResponse(x1);
                }
            }
        }

        /// <summary>
        /// A link between two contacts. CONTACT_LINK_ID is mirrored into ID, and both contact ids
        /// and the relationship id are read as long.
        /// </summary>
        bool ReadFieldOfContactLink(string field, ContactLink x)
        {
            switch (field)
            {
                case "CONTACT_LINK_ID":
                    x.CONTACT_LINK_ID = ReadValueLong();
                    x.ID = x.CONTACT_LINK_ID;
                    return true;
                case "FIRST_CONTACT_ID":
                    x.FIRST_CONTACT_ID = ReadValueLong();
                    return true;
                case "SECOND_CONTACT_ID":
                    x.SECOND_CONTACT_ID = ReadValueLong();
                    return true;
                case "RELATIONSHIP_ID":
                    x.RELATIONSHIP_ID = ReadValueLong();
                    return true;
                case "DETAILS":
                    x.DETAILS = ReadValueText();
                    return true;
            }

            return false;
        }

        public ContactLink ReadSingleContactLink()
        {
            var result = new ContactLink();
            ReadAllFields(result, ReadFieldOfContactLink);
            return result;
        }

        public List<ContactLink> ReadListOfContactLink()
        {
            return ReadList<ContactLink>(ReadFieldOfContactLink);
        }

        /// <summary>
        /// A tag carries only its name. Its CONTACT_ID comes from the owning contact's post-pass,
        /// not from the JSON.
        /// </summary>
        bool ReadFieldOfContactTag(string field, ContactTag x)
        {
            switch (field)
            {
                case "TAG_NAME":
                    x.TAG_NAME = ReadValueText();
                    return true;
            }

            return false;
        }

        public ContactTag ReadSingleContactTag()
        {
            var result = new ContactTag();
            ReadAllFields(result, ReadFieldOfContactTag);
            return result;
        }

        public List<ContactTag> ReadListOfContactTag()
        {
            return ReadList<ContactTag>(ReadFieldOfContactTag);
        }

        /// <summary>
        /// Reads only the name and label. No key field is read here.
        /// </summary>
        bool ReadFieldOfCountry(string field, Country x)
        {
            switch (field)
            {
                case "COUNTRY_NAME":
                    x.COUNTRY_NAME = ReadValueText();
                    return true;
                case "COUNTRY_LABEL":
                    x.COUNTRY_LABEL = ReadValueText();
                    return true;
            }

            return false;
        }

        public Country ReadSingleCountry()
        {
            var result = new Country();
            ReadAllFields(result, ReadFieldOfCountry);
            return result;
        }

        /// <summary>
        /// Numbers the countries by their position in the list, starting at 1: a list of three gets
        /// IDs 1, 2 and 3. The counter starts again at 1 on every call, so an ID depends only on
        /// where the entry sits in that list.
        /// </summary>
        public List<Country> ReadListOfCountry()
        {
            var result = ReadList<Country>(ReadFieldOfCountry);

            // The backend doesn't return an ID, so we hack one here.
            long id = 1;
            result.ForEach(
                x =>
                {
                    x.ID = id;
                    ++id;
                });

            return result;
        }

        /// <summary>
        /// Reads only the code and symbol. No key field is read here.
        /// </summary>
        bool ReadFieldOfCurrency(string field, Currency x)
        {
            switch (field)
            {
                case "CURRENCY_CODE":
                    x.CURRENCY_CODE = ReadValueText();
                    return true;
                case "CURRENCY_SYMBOL":
                    x.CURRENCY_SYMBOL = ReadValueText();
                    return true;
            }

            return false;
        }

        public Currency ReadSingleCurrency()
        {
            var result = new Currency();
            ReadAllFields(result, ReadFieldOfCurrency);
            return result;
        }

        /// <summary>
        /// Uses the same position-based numbering as the country list: the first currency gets ID 1
        /// and each later one gets the next number.
        /// </summary>
        public List<Currency> ReadListOfCurrency()
        {
            var result = ReadList<Currency>(ReadFieldOfCurrency);

            // The backend doesn't return an ID, so we hack one here.
            long id = 1;
            result.ForEach(
                x =>
                {
                    x.ID = id;
                    ++id;
                });

            return result;
        }

        /// <summary>
        /// Maps an app definition. CUSTOM_APP_ID is mirrored into ID. The OBJECTS entries are read
        /// without the app key and are linked to it afterwards in InitializeApiResponse.
        /// </summary>
        bool ReadFieldOfCustomAppDefinition(string field, CustomAppDefinition x)
        {
            switch (field)
            {
                case "CUSTOM_APP_ID":
                    x.CUSTOM_APP_ID = ReadValueLong();
                    x.ID = x.CUSTOM_APP_ID;
                    return true;
                case "APP_NAME":
                    x.APP_NAME = ReadValueText();
                    return true;
                case "DESCRIPTION":
                    x.DESCRIPTION = ReadValueText();
                    return true;
                case "APP_HEX_COLOR":
                    x.APP_HEX_COLOR = ReadValueText();
                    return true;
                case "APP_ICON_NAME":
                    x.APP_ICON_NAME = ReadValueText();
                    return true;
                case "APP_ICON_SVG":
                    x.APP_ICON_SVG = ReadValueText();
                    return true;
                case "OBJECTS":
                    // Each entry is read through ReadListOfCustomAppEntityDefinition, whose
                    // callback has no CUSTOM_APP_ID case.
                    x.OBJECTS = ReadListOfCustomAppEntityDefinition();
                    return true;
                case "DATE_CREATED_UTC":
                    x.DATE_CREATED_UTC = ReadValueDate();
                    return true;
                case "DATE_UPDATED_UTC":
                    x.DATE_UPDATED_UTC = ReadValueDate();
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The post-pass comes after all fields are read, so CUSTOM_APP_ID is known even if OBJECTS
        /// appeared first in the JSON.
        /// </summary>
        public CustomAppDefinition ReadSingleCustomAppDefinition()
        {
            var result = new CustomAppDefinition();
            ReadAllFields(result, ReadFieldOfCustomAppDefinition);
            InitializeApiResponse(result);
            return result;
        }

        /// <summary>
        /// The null check skips the post-pass loop when ReadList yields no list.
        /// </summary>
        public List<CustomAppDefinition> ReadListOfCustomAppDefinition()
        {
            var result = ReadList<CustomAppDefinition>(ReadFieldOfCustomAppDefinition);

            if (result != null)
            {
                foreach (var x in result)
                {
                    InitializeApiResponse(x);
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the app key onto each of its entity definitions. For example, an app with
        /// CUSTOM_APP_ID 5 and two OBJECTS entries leaves both with CUSTOM_APP_ID 5. A null OBJECTS
        /// list is skipped.
        /// </summary>
        static void InitializeApiResponse(CustomAppDefinition x)
        {
            if (x.OBJECTS != null)
            {
                foreach (CustomAppEntityDefinition entityDefinition in x.OBJECTS)
                { entityDefinition.CUSTOM_APP_ID = x.CUSTOM_APP_ID; }
            }
        }

        /// <summary>
        /// Reads the entity's own key, name, optional custom object id and sort order. Its
        /// CUSTOM_APP_ID is set only by the owning app definition's post-pass.
        /// </summary>
        bool ReadFieldOfCustomAppEntityDefinition(string field, CustomAppEntityDefinition x)
        {
            switch (field)
            {
                case "CUSTOM_APP_OBJECT_ID":
                    x.CUSTOM_APP_OBJECT_ID = ReadValueLong();
                    return true;
                case "OBJECT_NAME":
                    x.OBJECT_NAME = ReadValueText();
                    return true;
                case "CUSTOM_OBJECT_ID":
                    // The custom object reference is nullable, while SORT_ORDER is a plain int.
                    x.CUSTOM_OBJECT_ID = ReadValueLongNullable();
                    return true;
                case "SORT_ORDER":
                    x.SORT_ORDER = ReadValueInt();
                    return true;
            }

            return false;
        }

        public CustomAppEntityDefinition ReadSingleCustomAppEntityDefinition()
        {
            var result = new CustomAppEntityDefinition();
            ReadAllFields(result, ReadFieldOfCustomAppEntityDefinition);
            return result;
        }

        public List<CustomAppEntityDefinition> ReadListOfCustomAppEntityDefinition()
        {
            return ReadList<CustomAppEntityDefinition>(ReadFieldOfCustomAppEntityDefinition);
        }

        /// <summary>
        /// Maps a button's id, type, link, icon and label. Every value except BUTTON_ID is read as
        /// text, and none is copied into another property.
        /// </summary>
        bool ReadFieldOfCustomButton(string field, CustomButton x)
        {
            switch (field)
            {
                case "BUTTON_ID":
                    x.BUTTON_ID = ReadValueLong();
                    return true;
                case "BUTTON_TYPE":
                    x.BUTTON_TYPE = ReadValueText();
                    return true;
                case "HYPERLINK_URL":
                    x.HYPERLINK_URL = ReadValueText();
                    return true;
                case "ICON":
                    x.ICON = ReadValueText();
                    return true;
                case "LABEL":
                    x.LABEL = ReadValueText();
                    return true;
            }

            return false;
        }

        /// <summary>
        /// No post-pass runs for buttons, so each one is returned exactly as the callback filled
        /// it.
        /// </summary>
        public CustomButton ReadSingleCustomButton()
        {
            var result = new CustomButton();
            ReadAllFields(result, ReadFieldOfCustomButton);
            return result;
        }

        /// <summary>
        /// The list form uses the same callback, so every button in the list is read the same way
        /// as a single one.
        /// </summary>
        public List<CustomButton> ReadListOfCustomButton()
        {
            return ReadList<CustomButton>(ReadFieldOfCustomButton);
        }
    }
}
