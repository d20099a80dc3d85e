/*
 * Turns NorvoNo.BL entities into JSON strings, with one public method per entity type, one per
 * list of that type, and WriteObject, which picks among them by runtime type. Each public method
 * puts exactly one WriteSingleObject or WriteList call between the inherited Start and End, then
 * returns End's string. The private WriteSingle* methods write one entity's properties through
 * chained StartProperty, WriteValue* and EndProperty calls. They never call Start or End, so they
 * serve both top-level values and nested lists such as a contact's CUSTOMFIELDS or a batch's
 * EVENTS. In every such method exactly one property per object ends with last: true, and it is
 * always the final one written.
 */
namespace NorvoNo.JSON
{
	using System;
	using System.Collections.Generic;
	using NorvoNo.BL;

    /// <summary>
    /// Declares no fields of its own. All output goes through inherited members, so each public
    /// method depends on its own Start and End pair to begin and finish the text it returns.
    /// </summary>
    public class AlrivanJsonWriters: JsonWriterBase
    {
        public string WriteContact(Contact item)
        {
            // Start opens the output, WriteSingleObject hands the contact to WriteSingleContact,
            // and End returns the finished text. Every single-entity public method below repeats
            // this three-step pattern with its own private writer.
            Start().WriteSingleObject(item, this.WriteSingleContact);
            return this.End();
        }

        /// <summary>
        /// Writes the Contact properties in a fixed order, which is also the order they appear in
        /// the output. The five nested lists are added only when they are non-null.
        /// </summary>
        private void WriteSingleContact(Contact item)
        {
            // CONTACT_ID is written first and unconditionally, so every contact object starts with
            // its id.
            this.StartProperty("CONTACT_ID").WriteValueLong(item.CONTACT_ID).EndProperty();
            this.StartProperty("SALUTATION").WriteValueText(item.SALUTATION).EndProperty();
            this.StartProperty("FIRST_NAME").WriteValueText(item.FIRST_NAME).EndProperty();
            this.StartProperty("LAST_NAME").WriteValueText(item.LAST_NAME).EndProperty();
            this.StartProperty("IMAGE_URL").WriteValueText(item.IMAGE_URL).EndProperty();
            this.StartProperty("BACKGROUND").WriteValueText(item.BACKGROUND).EndProperty();
            this.StartProperty("DEFAULT_LINKED_ORGANISATION").WriteValueLongNullable(item.DEFAULT_LINKED_ORGANISATION).EndProperty();
            this.StartProperty("VISIBLE_TO").WriteValueText(item.VISIBLE_TO).EndProperty();
            this.StartProperty("VISIBLE_TEAM_ID").WriteValueLongNullable(item.VISIBLE_TEAM_ID).EndProperty();
            this.StartProperty("VISIBLE_USER_IDS").WriteValueText(item.VISIBLE_USER_IDS).EndProperty();
            this.StartProperty("OWNER_USER_ID").WriteValueInt(item.OWNER_USER_ID).EndProperty();
            // The created and updated timestamps use the non-nullable date writer. DATE_OF_BIRTH
            // further down uses the nullable one.
            this.StartProperty("DATE_CREATED_UTC").WriteValueDate(item.DATE_CREATED_UTC).EndProperty();
            this.StartProperty("DATE_UPDATED_UTC").WriteValueDate(item.DATE_UPDATED_UTC).EndProperty();
            // A null list is skipped entirely. An empty but non-null list is still written, with
            // each entry going through WriteSingleField, the same writer that WriteField uses.
            if (item.CUSTOMFIELDS != null)
            {
                this.StartProperty("CUSTOMFIELDS").WriteList(item.CUSTOMFIELDS, this.WriteSingleField).EndProperty();
            }

            this.StartProperty("TITLE").WriteValueText(item.TITLE).EndProperty();
            this.StartProperty("ORGANIZATION_NAME").WriteValueText(item.ORGANIZATION_NAME).EndProperty();
            if (item.DATES != null)
            {
                this.StartProperty("DATES").WriteList(item.DATES, this.WriteSingleContactDate).EndProperty();
            }

            if (item.TAGS != null)
            {
                // Contact tags use WriteSingleContactTag. Leads use the separate
                // WriteSingleLeadTag, even though both currently write only TAG_NAME.
                this.StartProperty("TAGS").WriteList(item.TAGS, this.WriteSingleContactTag).EndProperty();
            }

            if (item.LINKS != null)
            {
                this.StartProperty("LINKS").WriteList(item.LINKS, this.WriteSingleLink).EndProperty();
            }

            if (item.CONTACTLINKS != null)
            {
                this.StartProperty("CONTACTLINKS").WriteList(item.CONTACTLINKS, this.WriteSingleContactLink).EndProperty();
            }

            // Unconditional properties follow every optional list, so dropping any list never
            // removes the property that carries last: true.
            this.StartProperty("CAN_EDIT").WriteValueBoolean(item.CAN_EDIT).EndProperty();
            this.StartProperty("CAN_DELETE").WriteValueBoolean(item.CAN_DELETE).EndProperty();
            this.StartProperty("FOLLOW_ID").WriteValueLongNullable(item.FOLLOW_ID).EndProperty();
            this.StartProperty("SOCIAL_LINKEDIN").WriteValueText(item.SOCIAL_LINKEDIN).EndProperty();
            this.StartProperty("SOCIAL_FACEBOOK").WriteValueText(item.SOCIAL_FACEBOOK).EndProperty();
            this.StartProperty("SOCIAL_TWITTER").WriteValueText(item.SOCIAL_TWITTER).EndProperty();
            this.StartProperty("DATE_OF_BIRTH").WriteValueDateNullable(item.DATE_OF_BIRTH).EndProperty();
            this.StartProperty("PHONE").WriteValueText(item.PHONE).EndProperty();
            this.StartProperty("PHONE_HOME").WriteValueText(item.PHONE_HOME).EndProperty();
            this.StartProperty("PHONE_MOBILE").WriteValueText(item.PHONE_MOBILE).EndProperty();
            this.StartProperty("PHONE_OTHER").WriteValueText(item.PHONE_OTHER).EndProperty();
            this.StartProperty("PHONE_ASSISTANT").WriteValueText(item.PHONE_ASSISTANT).EndProperty();
            this.StartProperty("PHONE_FAX").WriteValueText(item.PHONE_FAX).EndProperty();
            this.StartProperty("EMAIL_ADDRESS").WriteValueText(item.EMAIL_ADDRESS).EndProperty();
            this.StartProperty("ASSISTANT_NAME").WriteValueText(item.ASSISTANT_NAME).EndProperty();
            this.StartProperty("ADDRESS_MAIL_STREET").WriteValueText(item.ADDRESS_MAIL_STREET).EndProperty();
            this.StartProperty("ADDRESS_MAIL_CITY").WriteValueText(item.ADDRESS_MAIL_CITY).EndProperty();
            this.StartProperty("ADDRESS_MAIL_STATE").WriteValueText(item.ADDRESS_MAIL_STATE).EndProperty();
            this.StartProperty("ADDRESS_MAIL_POSTCODE").WriteValueText(item.ADDRESS_MAIL_POSTCODE).EndProperty();
            this.StartProperty("ADDRESS_MAIL_COUNTRY").WriteValueText(item.ADDRESS_MAIL_COUNTRY).EndProperty();
            this.StartProperty("ADDRESS_MAIL_LAT").WriteValueDoubleNullable(item.ADDRESS_MAIL_LAT).EndProperty();
            this.StartProperty("ADDRESS_MAIL_LONG").WriteValueDoubleNullable(item.ADDRESS_MAIL_LONG).EndProperty();
            this.StartProperty("ADDRESS_OTHER_STREET").WriteValueText(item.ADDRESS_OTHER_STREET).EndProperty();
            this.StartProperty("ADDRESS_OTHER_CITY").WriteValueText(item.ADDRESS_OTHER_CITY).EndProperty();
            this.StartProperty("ADDRESS_OTHER_STATE").WriteValueText(item.ADDRESS_OTHER_STATE).EndProperty();
            this.StartProperty("ADDRESS_OTHER_POSTCODE").WriteValueText(item.ADDRESS_OTHER_POSTCODE).EndProperty();
            this.StartProperty("ADDRESS_OTHER_COUNTRY").WriteValueText(item.ADDRESS_OTHER_COUNTRY).EndProperty();
            this.StartProperty("ADDRESS_OTHER_LAT").WriteValueDoubleNullable(item.ADDRESS_OTHER_LAT).EndProperty();
            // ADDRESS_OTHER_LONG is always written, so it alone carries last: true. A property
            // added after it would need the flag moved onto the new final property.
            this.StartProperty("ADDRESS_OTHER_LONG").WriteValueDoubleNullable(item.ADDRESS_OTHER_LONG).EndProperty(last: true);
        }

        public string WriteContactList(IList<Contact> items)
        {
            // The list receives the same private writer as WriteContact, so each element has the
            // same shape as a standalone contact.
            Start().WriteList(items, this.WriteSingleContact);
            return End();
        }

        public string WriteContactDate(ContactDate item)
        {
            Start().WriteSingleObject(item, this.WriteSingleContactDate);
            return this.End();
        }

        /// <summary>
        /// Also writes each entry of a contact's DATES list, so changes here alter both the
        /// standalone and the nested shape.
        /// </summary>
        private void WriteSingleContactDate(ContactDate item)
        {
            this.StartProperty("DATE_ID").WriteValueLong(item.DATE_ID).EndProperty();
            this.StartProperty("OCCASION_NAME").WriteValueText(item.OCCASION_NAME).EndProperty();
            this.StartProperty("OCCASION_DATE").WriteValueDateNullable(item.OCCASION_DATE).EndProperty();
            this.StartProperty("REPEAT_YEARLY").WriteValueBoolean(item.REPEAT_YEARLY).EndProperty();
            // The two yearly flags are plain booleans and are always written. Only OCCASION_DATE
            // uses a nullable writer.
            this.StartProperty("CREATE_TASK_YEARLY").WriteValueBoolean(item.CREATE_TASK_YEARLY).EndProperty(last: true);
        }

        public string WriteContactDateList(IList<ContactDate> items)
        {
            Start().WriteList(items, this.WriteSingleContactDate);
            return End();
        }

        public string WriteContactLink(ContactLink item)
        {
            Start().WriteSingleObject(item, this.WriteSingleContactLink);
            return this.End();
        }

        /// <summary>
        /// Also writes each entry of a contact's CONTACTLINKS list. Both contact ids and the
        /// relationship id are required longs, and DETAILS closes the object.
        /// </summary>
        private void WriteSingleContactLink(ContactLink item)
        {
            this.StartProperty("CONTACT_LINK_ID").WriteValueLong(item.CONTACT_LINK_ID).EndProperty();
            this.StartProperty("FIRST_CONTACT_ID").WriteValueLong(item.FIRST_CONTACT_ID).EndProperty();
            this.StartProperty("SECOND_CONTACT_ID").WriteValueLong(item.SECOND_CONTACT_ID).EndProperty();
            this.StartProperty("RELATIONSHIP_ID").WriteValueLong(item.RELATIONSHIP_ID).EndProperty();
            this.StartProperty("DETAILS").WriteValueText(item.DETAILS).EndProperty(last: true);
        }

        public string WriteContactLinkList(IList<ContactLink> items)
        {
            Start().WriteList(items, this.WriteSingleContactLink);
            return End();
        }

        public string WriteContactTag(ContactTag item)
        {
            Start().WriteSingleObject(item, this.WriteSingleContactTag);
            return this.End();
        }

        private void WriteSingleContactTag(ContactTag item)
        {
            // The only property, so it is both the first property and the one marked last.
            this.StartProperty("TAG_NAME").WriteValueText(item.TAG_NAME).EndProperty(last: true);
        }

        public string WriteContactTagList(IList<ContactTag> items)
        {
            Start().WriteList(items, this.WriteSingleContactTag);
            return End();
        }

        public string WriteField(Field item)
        {
            Start().WriteSingleObject(item, this.WriteSingleField);
            return this.End();
        }

        /// <summary>
        /// Writes the id and then exactly one value property. The value is chosen from the first
        /// typed value that is set, checked in the order boolean, date, decimal, with STRING_VALUE
        /// as the fallback.
        /// </summary>
        private void WriteSingleField(Field item)
        {
            // The JSON key is CUSTOM_FIELD_ID although the member read is FIELD_ID, and it is
            // written as text, not as a number. Because it is never marked last, one value
            // property must always follow it.
            this.StartProperty("CUSTOM_FIELD_ID").WriteValueText(item.FIELD_ID).EndProperty();
            // Records whether a typed branch ran. The else-if chain lets at most one of the three
            // run.
            bool hasValue = false;
            // Example: with BOOLEAN_VALUE null and both DATE_VALUE and DECIMAL_VALUE set, only
            // DATE_VALUE is written and the decimal is dropped.
            if (item.BOOLEAN_VALUE.HasValue)
            {
                this.StartProperty("BOOLEAN_VALUE").WriteValueBoolean(item.BOOLEAN_VALUE.Value).EndProperty(last: true);
                hasValue = true;
            }
            else if (item.DATE_VALUE.HasValue)
            {
                this.StartProperty("DATE_VALUE").WriteValueDate(item.DATE_VALUE.Value).EndProperty(last: true);
                hasValue = true;
            }
            else if (item.DECIMAL_VALUE.HasValue)
            {
                this.StartProperty("DECIMAL_VALUE").WriteValueDecimal(item.DECIMAL_VALUE.Value).EndProperty(last: true);
                hasValue = true;
            }

            // Reached only when all three typed values are null. STRING_VALUE is then written
            // whatever it holds, including null, so every field object ends with exactly one value
            // property marked last.
            if (!hasValue)
            {
                this.StartProperty("STRING_VALUE").WriteValueText(item.STRING_VALUE).EndProperty(last: true);
            }
        }

        public string WriteFieldList(IList<Field> items)
        {
            Start().WriteList(items, this.WriteSingleField);
            return this.End();
        }

        public string WriteKeyValue(KeyValue item)
        {
            Start().WriteSingleObject(item, this.WriteSingleKeyValue);
            return this.End();
        }

        private void WriteSingleKeyValue(KeyValue item)
        {
            // Also writes each entry of an analytics event's EVENT_PROPERTIES, so renaming KEY or
            // VALUE changes that nested shape too.
            this.StartProperty("KEY").WriteValueText(item.KEY).EndProperty();
            this.StartProperty("VALUE").WriteValueText(item.VALUE).EndProperty(last: true);
        }

        public string WriteKeyValueList(IList<KeyValue> items)
        {
            Start().WriteList(items, this.WriteSingleKeyValue);
            return this.End();
        }

        public string WriteLead(Lead item)
        {
            Start().WriteSingleObject(item, this.WriteSingleLead);
            return this.End();
        }

        /// <summary>
        /// Writes one lead in a fixed order. Only CUSTOMFIELDS and TAGS are optional, and both sit
        /// between unconditional properties, so LINK_EMAIL_ADDRESS can always close the object.
        /// </summary>
        private void WriteSingleLead(Lead item)
        {
            this.StartProperty("LEAD_ID").WriteValueLong(item.LEAD_ID).EndProperty();
            this.StartProperty("SALUTATION").WriteValueText(item.SALUTATION).EndProperty();
            this.StartProperty("TITLE").WriteValueText(item.TITLE).EndProperty();
            this.StartProperty("FIRST_NAME").WriteValueText(item.FIRST_NAME).EndProperty();
            this.StartProperty("LAST_NAME").WriteValueText(item.LAST_NAME).EndProperty();
            this.StartProperty("ORGANIZATION_NAME").WriteValueText(item.ORGANIZATION_NAME).EndProperty();
            this.StartProperty("PHONE_NUMBER").WriteValueText(item.PHONE_NUMBER).EndProperty();
            this.StartProperty("MOBILE_PHONE_NUMBER").WriteValueText(item.MOBILE_PHONE_NUMBER).EndProperty();
            this.StartProperty("FAX_NUMBER").WriteValueText(item.FAX_NUMBER).EndProperty();
            this.StartProperty("EMAIL_ADDRESS").WriteValueText(item.EMAIL_ADDRESS).EndProperty();
            this.StartProperty("WEBSITE_URL").WriteValueText(item.WEBSITE_URL).EndProperty();
            this.StartProperty("OWNER_USER_ID").WriteValueInt(item.OWNER_USER_ID).EndProperty();
            this.StartProperty("DATE_CREATED_UTC").WriteValueDate(item.DATE_CREATED_UTC).EndProperty();
            this.StartProperty("DATE_UPDATED_UTC").WriteValueDate(item.DATE_UPDATED_UTC).EndProperty();
            // CONVERTED is always written as a boolean. The conversion date and the three
            // CONVERTED_*_ID values use the nullable writers, which accept an unset value.
            this.StartProperty("CONVERTED").WriteValueBoolean(item.CONVERTED).EndProperty();
            this.StartProperty("CONVERTED_DATE_UTC").WriteValueDateNullable(item.CONVERTED_DATE_UTC).EndProperty();
            this.StartProperty("CONVERTED_CONTACT_ID").WriteValueLongNullable(item.CONVERTED_CONTACT_ID).EndProperty();
            this.StartProperty("CONVERTED_ORGANIZATION_ID").WriteValueLongNullable(item.CONVERTED_ORGANIZATION_ID).EndProperty();
            this.StartProperty("CONVERTED_OPPORTUNITY_ID").WriteValueLongNullable(item.CONVERTED_OPPORTUNITY_ID).EndProperty();
            this.StartProperty("VISIBLE_TO").WriteValueText(item.VISIBLE_TO).EndProperty();
            // User ids go through the Int writers, while the other ids and counts go through the
            // Long writers.
            this.StartProperty("RESPONSIBLE_USER_ID").WriteValueIntNullable(item.RESPONSIBLE_USER_ID).EndProperty();
            this.StartProperty("INDUSTRY").WriteValueText(item.INDUSTRY).EndProperty();
            this.StartProperty("LEAD_STATUS_ID").WriteValueLongNullable(item.LEAD_STATUS_ID).EndProperty();
            this.StartProperty("LEAD_SOURCE_ID").WriteValueLongNullable(item.LEAD_SOURCE_ID).EndProperty();
            this.StartProperty("VISIBLE_TEAM_ID").WriteValueLongNullable(item.VISIBLE_TEAM_ID).EndProperty();
            this.StartProperty("EMPLOYEE_COUNT").WriteValueLongNullable(item.EMPLOYEE_COUNT).EndProperty();
            this.StartProperty("LEAD_RATING").WriteValueLongNullable(item.LEAD_RATING).EndProperty();
            this.StartProperty("LEAD_DESCRIPTION").WriteValueText(item.LEAD_DESCRIPTION).EndProperty();
            this.StartProperty("VISIBLE_USER_IDS").WriteValueText(item.VISIBLE_USER_IDS).EndProperty();
            // Custom fields reuse WriteSingleField, so each entry follows the same one-value rule
            // as a standalone field.
            if (item.CUSTOMFIELDS != null)
            {
                this.StartProperty("CUSTOMFIELDS").WriteList(item.CUSTOMFIELDS, this.WriteSingleField).EndProperty();
            }

            this.StartProperty("ADDRESS_STREET").WriteValueText(item.ADDRESS_STREET).EndProperty();
            this.StartProperty("ADDRESS_CITY").WriteValueText(item.ADDRESS_CITY).EndProperty();
            this.StartProperty("ADDRESS_STATE").WriteValueText(item.ADDRESS_STATE).EndProperty();
            this.StartProperty("ADDRESS_POSTCODE").WriteValueText(item.ADDRESS_POSTCODE).EndProperty();
            this.StartProperty("ADDRESS_COUNTRY").WriteValueText(item.ADDRESS_COUNTRY).EndProperty();
            // Lead tags use WriteSingleLeadTag, so the contact and lead tag shapes can change
            // independently.
            if (item.TAGS != null)
            {
                this.StartProperty("TAGS").WriteList(item.TAGS, this.WriteSingleLeadTag).EndProperty();
            }

            this.StartProperty("IMAGE_URL").WriteValueText(item.IMAGE_URL).EndProperty();
            this.StartProperty("CAN_EDIT").WriteValueBoolean(item.CAN_EDIT).EndProperty();
            this.StartProperty("CAN_DELETE").WriteValueBoolean(item.CAN_DELETE).EndProperty();
            this.StartProperty("FOLLOW_ID").WriteValueLongNullable(item.FOLLOW_ID).EndProperty();
            // Always written, so it is the property that carries last: true for every lead.
            this.StartProperty("LINK_EMAIL_ADDRESS").WriteValueText(item.LINK_EMAIL_ADDRESS).EndProperty(last: true);
        }

        public string WriteLeadList(IList<Lead> items)
        {
            Start().WriteList(items, this.WriteSingleLead);
            return End();
        }

        public string WriteLeadTag(LeadTag item)
        {
            Start().WriteSingleObject(item, this.WriteSingleLeadTag);
            return this.End();
        }

        private void WriteSingleLeadTag(LeadTag item)
        {
            this.StartProperty("TAG_NAME").WriteValueText(item.TAG_NAME).EndProperty(last: true);
        }

        public string WriteLeadTagList(IList<LeadTag> items)
        {
            Start().WriteList(items, this.WriteSingleLeadTag);
            return End();
        }

        public string WriteLink(Link item)
        {
            Start().WriteSingleObject(item, this.WriteSingleLink);
            return this.End();
        }

        /// <summary>
        /// Every target id except LINK_ID is nullable, so one link can reference any mix of
        /// contact, opportunity, organisation and project. This writer also handles each entry of a
        /// contact's LINKS.
        /// </summary>
        private void WriteSingleLink(Link item)
        {
            this.StartProperty("LINK_ID").WriteValueLong(item.LINK_ID).EndProperty();
            this.StartProperty("CONTACT_ID").WriteValueLongNullable(item.CONTACT_ID).EndProperty();
            this.StartProperty("OPPORTUNITY_ID").WriteValueLongNullable(item.OPPORTUNITY_ID).EndProperty();
            this.StartProperty("SECOND_OPPORTUNITY_ID").WriteValueLongNullable(item.SECOND_OPPORTUNITY_ID).EndProperty();
            this.StartProperty("ORGANISATION_ID").WriteValueLongNullable(item.ORGANISATION_ID).EndProperty();
            this.StartProperty("PROJECT_ID").WriteValueLongNullable(item.PROJECT_ID).EndProperty();
            this.StartProperty("SECOND_PROJECT_ID").WriteValueLongNullable(item.SECOND_PROJECT_ID).EndProperty();
            this.StartProperty("ROLE").WriteValueText(item.ROLE).EndProperty();
            this.StartProperty("DETAILS").WriteValueText(item.DETAILS).EndProperty(last: true);
        }

        public string WriteLinkList(IList<Link> items)
        {
            Start().WriteList(items, this.WriteSingleLink);
            return End();
        }

        public string WriteS3Url(S3Url item)
        {
            Start().WriteSingleObject(item, this.WriteSingleS3Url);
            return this.End();
        }

        private void WriteSingleS3Url(S3Url item)
        {
            // Writes the stored BUCKET, KEY and PRESIGNED_URL texts exactly as given. Nothing here
            // builds or checks the URL.
            this.StartProperty("BUCKET").WriteValueText(item.BUCKET).EndProperty();
            this.StartProperty("KEY").WriteValueText(item.KEY).EndProperty();
            this.StartProperty("PRESIGNED_URL").WriteValueText(item.PRESIGNED_URL).EndProperty(last: true);
        }

        public string WriteS3UrlList(IList<S3Url> items)
        {
            Start().WriteList(items, this.WriteSingleS3Url);
            return End();
        }

        /// <summary>
        /// Task here resolves to the NorvoNo.BL type. System.Threading.Tasks is not imported, so
        /// there is no clash with the framework Task.
        /// </summary>
        public string WriteTask(Task item)
        {
            // Follows the same Start, WriteSingleObject, End pattern as the other single-entity
            // writers, with WriteSingleTask doing the property work.
            Start().WriteSingleObject(item, this.WriteSingleTask);
            return this.End();
        }

        /// <summary>
        /// Writes one task in a fixed order. TASKLINKS and CUSTOMFIELDS are left out when null.
        /// CUSTOMFIELDS closes the object when present; otherwise EMAIL_ID is the closing property.
        /// </summary>
        private void WriteSingleTask(Task item)
        {
            this.StartProperty("TASK_ID").WriteValueLong(item.TASK_ID).EndProperty();
            this.StartProperty("TITLE").WriteValueText(item.TITLE).EndProperty();
            this.StartProperty("CATEGORY_ID").WriteValueLongNullable(item.CATEGORY_ID).EndProperty();
            this.StartProperty("DUE_DATE").WriteValueDateNullable(item.DUE_DATE).EndProperty();
            this.StartProperty("COMPLETED_DATE_UTC").WriteValueDateNullable(item.COMPLETED_DATE_UTC).EndProperty();
            this.StartProperty("PUBLICLY_VISIBLE").WriteValueBoolean(item.PUBLICLY_VISIBLE).EndProperty();
            this.StartProperty("COMPLETED").WriteValueBoolean(item.COMPLETED).EndProperty();
            this.StartProperty("PROJECT_ID").WriteValueLongNullable(item.PROJECT_ID).EndProperty();
            this.StartProperty("OPPORTUNITY_ID").WriteValueLongNullable(item.OPPORTUNITY_ID).EndProperty();
            this.StartProperty("MILESTONE_ID").WriteValueLongNullable(item.MILESTONE_ID).EndProperty();
            this.StartProperty("PIPELINE_ID").WriteValueLongNullable(item.PIPELINE_ID).EndProperty();
            this.StartProperty("STAGE_ID").WriteValueLongNullable(item.STAGE_ID).EndProperty();
            this.StartProperty("DETAILS").WriteValueText(item.DETAILS).EndProperty();
            this.StartProperty("STATUS").WriteValueText(item.STATUS).EndProperty();
            // PRIORITY and PERCENT_COMPLETE go through the short writer with no range check here,
            // so a percentage outside 0 to 100 is written as stored.
            this.StartProperty("PRIORITY").WriteValueShortNullable(item.PRIORITY).EndProperty();
            this.StartProperty("PERCENT_COMPLETE").WriteValueShortNullable(item.PERCENT_COMPLETE).EndProperty();
            this.StartProperty("START_DATE").WriteValueDateNullable(item.START_DATE).EndProperty();
            this.StartProperty("ASSIGNED_BY_USER_ID").WriteValueIntNullable(item.ASSIGNED_BY_USER_ID).EndProperty();
            this.StartProperty("PARENT_TASK_ID").WriteValueLongNullable(item.PARENT_TASK_ID).EndProperty();
            this.StartProperty("RESPONSIBLE_USER_ID").WriteValueIntNullable(item.RESPONSIBLE_USER_ID).EndProperty();
            this.StartProperty("OWNER_USER_ID").WriteValueInt(item.OWNER_USER_ID).EndProperty();
            this.StartProperty("OWNER_VISIBLE").WriteValueBoolean(item.OWNER_VISIBLE).EndProperty();
            this.StartProperty("DATE_CREATED_UTC").WriteValueDate(item.DATE_CREATED_UTC).EndProperty();
            this.StartProperty("DATE_UPDATED_UTC").WriteValueDate(item.DATE_UPDATED_UTC).EndProperty();
            this.StartProperty("REMINDER_DATE_UTC").WriteValueDateNullable(item.REMINDER_DATE_UTC).EndProperty();
            this.StartProperty("ASSIGNED_TEAM_ID").WriteValueLongNullable(item.ASSIGNED_TEAM_ID).EndProperty();
            // TASKLINKS is followed by unconditional properties, so leaving it out needs no change
            // to the last flag. Each link goes through WriteSingleTaskLink, giving the same shape
            // that WriteTaskLink produces.
            if (item.TASKLINKS != null)
            {
                this.StartProperty("TASKLINKS").WriteList(item.TASKLINKS, this.WriteSingleTaskLink).EndProperty();
            }

            this.StartProperty("CAN_EDIT").WriteValueBoolean(item.CAN_EDIT).EndProperty();
            this.StartProperty("CAN_DELETE").WriteValueBoolean(item.CAN_DELETE).EndProperty();
            this.StartProperty("FOLLOW_ID").WriteValueLongNullable(item.FOLLOW_ID).EndProperty();
            this.StartProperty("RECURRENCE").WriteValueText(item.RECURRENCE).EndProperty();
            this.StartProperty("CREATE_TASK_FOR_EACH_TEAM_MEMBER").WriteValueBoolean(item.CREATE_TASK_FOR_EACH_TEAM_MEMBER).EndProperty();
            // Example: with CUSTOMFIELDS null, EMAIL_ID gets last: true and nothing follows. With
            // CUSTOMFIELDS an empty list, EMAIL_ID gets last: false, and CUSTOMFIELDS is written
            // next with last: true.
            this.StartProperty("EMAIL_ID").WriteValueLongNullable(item.EMAIL_ID).EndProperty(last: item.CUSTOMFIELDS == null);
            if (item.CUSTOMFIELDS != null)
            {
                this.StartProperty("CUSTOMFIELDS").WriteList(item.CUSTOMFIELDS, this.WriteSingleField).EndProperty(last: true);
            }
        }

        public string WriteTaskList(IList<Task> items)
        {
            Start().WriteList(items, this.WriteSingleTask);
            return End();
        }

        public string WriteTaskLink(TaskLink item)
        {
            Start().WriteSingleObject(item, this.WriteSingleTaskLink);
            return this.End();
        }

        /// <summary>
        /// TASK_ID is written inside each link even when the link is nested in its parent task's
        /// TASKLINKS. LEAD_ID is always written and closes the object.
        /// </summary>
        private void WriteSingleTaskLink(TaskLink item)
        {
            this.StartProperty("TASK_LINK_ID").WriteValueLong(item.TASK_LINK_ID).EndProperty();
            this.StartProperty("TASK_ID").WriteValueLong(item.TASK_ID).EndProperty();
            this.StartProperty("CONTACT_ID").WriteValueLongNullable(item.CONTACT_ID).EndProperty();
            this.StartProperty("ORGANISATION_ID").WriteValueLongNullable(item.ORGANISATION_ID).EndProperty();
            this.StartProperty("OPPORTUNITY_ID").WriteValueLongNullable(item.OPPORTUNITY_ID).EndProperty();
            this.StartProperty("PROJECT_ID").WriteValueLongNullable(item.PROJECT_ID).EndProperty();
            this.StartProperty("LEAD_ID").WriteValueLongNullable(item.LEAD_ID).EndProperty(last: true);
        }

        public string WriteTaskLinkList(IList<TaskLink> items)
        {
            Start().WriteList(items, this.WriteSingleTaskLink);
            return End();
        }

        public string WriteUserAnalyticsEvent(UserAnalyticsEvent item)
        {
            Start().WriteSingleObject(item, this.WriteSingleUserAnalyticsEvent);
            return this.End();
        }

        /// <summary>
        /// Writes EVENT_NAME and TIMESTAMP_UTC, then EVENT_PROPERTIES only when it is non-null. The
        /// last flag moves the same way WriteSingleTask moves it for CUSTOMFIELDS.
        /// </summary>
        private void WriteSingleUserAnalyticsEvent(UserAnalyticsEvent item)
        {
            this.StartProperty("EVENT_NAME").WriteValueText(item.EVENT_NAME).EndProperty();
            // Example: with no properties, TIMESTAMP_UTC is marked last and the object ends here.
            // With any non-null list, even an empty one, it is not marked last.
            this.StartProperty("TIMESTAMP_UTC").WriteValueDate(item.TIMESTAMP_UTC).EndProperty(last: item.EVENT_PROPERTIES == null);
            if (item.EVENT_PROPERTIES != null)
            {
                // Properties are written as a list of KEY/VALUE objects through
                // WriteSingleKeyValue rather than as named members, so duplicate keys appear as
                // separate entries.
                this.StartProperty("EVENT_PROPERTIES").WriteList(item.EVENT_PROPERTIES, this.WriteSingleKeyValue).EndProperty(last: true);
            }
        }

        public string WriteUserAnalyticsEventList(IList<UserAnalyticsEvent> items)
        {
            Start().WriteList(items, this.WriteSingleUserAnalyticsEvent);
            return this.End();
        }

        public string WriteUserAnalyticsEventBatch(UserAnalyticsEventBatch item)
        {
            Start().WriteSingleObject(item, this.WriteSingleUserAnalyticsEventBatch);
            return this.End();
        }

        private void WriteSingleUserAnalyticsEventBatch(UserAnalyticsEventBatch item)
        {
            // With EVENTS null, the object holds only BATCH_ID, which is then the last property.
            // With EVENTS present, BATCH_ID is followed by the events list.
            this.StartProperty("BATCH_ID").WriteValueGuid(item.BATCH_ID).EndProperty(last: item.EVENTS == null);
            if (item.EVENTS != null)
            {
                // Each event goes through WriteSingleUserAnalyticsEvent, so nested events move the
                // last flag the same way standalone events do.
                this.StartProperty("EVENTS").WriteList(item.EVENTS, this.WriteSingleUserAnalyticsEvent).EndProperty(last: true);
            }
        }

        public string WriteUserAnalyticsEventBatchList(IList<UserAnalyticsEventBatch> items)
        {
            Start().WriteList(items, this.WriteSingleUserAnalyticsEventBatch);
            return this.End();
        }

        public string WriteValidationResult(ValidationResult item)
        {
            Start().WriteSingleObject(item, this.WriteSingleValidationResult);
            return this.End();
        }

        private void WriteSingleValidationResult(ValidationResult item)
        {
            // Both properties are always written, and MESSAGE closes the object.
            this.StartProperty("FIELD_NAME").WriteValueText(item.FIELD_NAME).EndProperty();
            this.StartProperty("MESSAGE").WriteValueText(item.MESSAGE).EndProperty(last: true);
        }

        public string WriteValidationResultList(IList<ValidationResult> items)
        {
            Start().WriteList(items, this.WriteSingleValidationResult);
            return this.End();
        }

        /// <summary>
        /// Picks a typed writer from obj's runtime type. It tests each entity type and then IList
        /// of that type, and returns the result of the first match.
        /// </summary>
        public string WriteObject(object obj)
        {
            // A null obj matches no is test and falls through to the NotSupportedException at the
            // end.
            if (obj is Contact)
            {
                return this.WriteContact((Contact)obj);
            }

            // Matching uses the list's element type. A List<Contact> or a Contact[] matches, but a
            // List<object> holding contacts does not. An empty List<Contact> still dispatches here
            // and produces whatever WriteList emits for no items.
            if (obj is IList<Contact>)
            {
                return this.WriteContactList((IList<Contact>)obj);
            }

            if (obj is ContactDate)
            {
                return this.WriteContactDate((ContactDate)obj);
            }

            if (obj is IList<ContactDate>)
            {
                return this.WriteContactDateList((IList<ContactDate>)obj);
            }

            if (obj is ContactLink)
            {
                return this.WriteContactLink((ContactLink)obj);
            }

            if (obj is IList<ContactLink>)
            {
                return this.WriteContactLinkList((IList<ContactLink>)obj);
            }

            if (obj is ContactTag)
            {
                return this.WriteContactTag((ContactTag)obj);
            }

            if (obj is IList<ContactTag>)
            {
                return this.WriteContactTagList((IList<ContactTag>)obj);
            }

            if (obj is Field)
            {
                return this.WriteField((Field)obj);
            }

            if (obj is IList<Field>)
            {
                return this.WriteFieldList((IList<Field>)obj);
            }

            if (obj is KeyValue)
            {
                return this.WriteKeyValue((KeyValue)obj);
            }

            if (obj is IList<KeyValue>)
            {
                return this.WriteKeyValueList((IList<KeyValue>)obj);
            }

            if (obj is Lead)
            {
                return this.WriteLead((Lead)obj);
            }

            if (obj is IList<Lead>)
            {
                return this.WriteLeadList((IList<Lead>)obj);
            }

            if (obj is LeadTag)
            {
                return this.WriteLeadTag((LeadTag)obj);
            }

            if (obj is IList<LeadTag>)
            {
                return this.WriteLeadTagList((IList<LeadTag>)obj);
            }

            if (obj is Link)
            {
                return this.WriteLink((Link)obj);
            }

            if (obj is IList<Link>)
            {
                return this.WriteLinkList((IList<Link>)obj);
            }

            if (obj is S3Url)
            {
                return this.WriteS3Url((S3Url)obj);
            }

            if (obj is IList<S3Url>)
            {
                return this.WriteS3UrlList((IList<S3Url>)obj);
            }

            if (obj is Task)
            {
                return this.WriteTask((Task)obj);
            }

            if (obj is IList<Task>)
            {
                return this.WriteTaskList((IList<Task>)obj);
            }

            if (obj is TaskLink)
            {
                return this.WriteTaskLink((TaskLink)obj);
            }

            if (obj is IList<TaskLink>)
            {
                return this.WriteTaskLinkList((IList<TaskLink>)obj);
            }

            if (obj is UserAnalyticsEvent)
            {
                return this.WriteUserAnalyticsEvent((UserAnalyticsEvent)obj);
            }

            if (obj is IList<UserAnalyticsEvent>)
            {
                return this.WriteUserAnalyticsEventList((IList<UserAnalyticsEvent>)obj);
            }

            if (obj is UserAnalyticsEventBatch)
            {
                return this.WriteUserAnalyticsEventBatch((UserAnalyticsEventBatch)obj);
            }

            if (obj is IList<UserAnalyticsEventBatch>)
            {
                return this.WriteUserAnalyticsEventBatchList((IList<UserAnalyticsEventBatch>)obj);
            }

            if (obj is ValidationResult)
            {
                return this.WriteValidationResult((ValidationResult)obj);
            }

            if (obj is IList<ValidationResult>)
            {
                return this.WriteValidationResultList((IList<ValidationResult>)obj);
            }

            // Reached for any type without a check above, including null. Supporting a new entity
            // needs both its single check and its IList check added above.
            throw new NotSupportedException();
        }
    }
}
