/*
 * Turns protobuf input into business objects. Each public ReadSingle method creates an empty
 * instance of one type, has AlrivanProtoBufSerializer.Read fill it from the ProtoReader, and
 * returns it typed as object. For types with nested data, a private InitializeApiResponse overload
 * then walks the graph just read. It copies a parent's id onto child items and recurses into
 * nested objects and collections, using the overload chosen at compile time from each member's
 * static type. This pass must come after Read, because it uses ids and children that Read has set,
 * and for Contact and Entity it ends by calling the object's own InitializeApiResponse method.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using NorvoNo.BL;
using NorvoNo.Glider;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {


        /// <summary>
        /// Plain reader with no post-read step. The result comes back exactly as Read left it, so
        /// fields absent from the stream keep the values a new AccountFeatures has.
        /// </summary>
        public static object ReadSingleAccountFeatures(ProtoReader protoReader) { AccountFeatures  result = new AccountFeatures();
				  // Read works on the instance passed in, and its return value, if any, is
				  // ignored. The method returns the same result object it created.
				  AlrivanProtoBufSerializer.Read(result,AccountFeaturesFields.Value,protoReader);
                    return result;}
		/// <summary>
		/// Read must finish before InitializeApiResponse runs, since the pass only visits a
		/// SETTINGS or PERMISSIONS that Read has set.
		/// </summary>
		public static object ReadSingleAccountInfo(ProtoReader protoReader) { AccountInfo  result = new AccountInfo();
				  AlrivanProtoBufSerializer.Read(result,AccountInfoFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(AccountInfo x) { 
                // Casting to object makes this a plain reference null test that bypasses any ==
                // operator the member's type might define. The same test guards every
                // single-object member in these overloads.
                if ((object)x.SETTINGS != null) { 
                    InitializeApiResponse(x.SETTINGS);
				}
                if ((object)x.PERMISSIONS != null) { 
                    // PERMISSIONS goes to whichever overload matches its declared type, chosen at
                    // compile time rather than from the runtime type.
                    InitializeApiResponse(x.PERMISSIONS);
				} 
			}
		public static object ReadSingleAccountSettings(ProtoReader protoReader) { AccountSettings  result = new AccountSettings();
				  AlrivanProtoBufSerializer.Read(result,AccountSettingsFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(AccountSettings x) { 
                // PUSH_NOTIFICATION_SETTINGS is the only member walked here. When it is null, the
                // settings object is left exactly as read.
                if ((object)x.PUSH_NOTIFICATION_SETTINGS != null) { 
                    InitializeApiResponse(x.PUSH_NOTIFICATION_SETTINGS);
				} 
			}
		/// <summary>
		/// No post-read pass runs for ActivityAddOption, so its nested members are not walked.
		/// </summary>
		public static object ReadSingleActivityAddOption(ProtoReader protoReader) { ActivityAddOption  result = new ActivityAddOption();
				  AlrivanProtoBufSerializer.Read(result,ActivityAddOptionFields.Value,protoReader);
                    return result;}
		public static object ReadSingleActivityAssignment(ProtoReader protoReader) { ActivityAssignment  result = new ActivityAssignment();
				  AlrivanProtoBufSerializer.Read(result,ActivityAssignmentFields.Value,protoReader);
                    return result;}
		public static object ReadSingleActivityDate(ProtoReader protoReader) { ActivityDate  result = new ActivityDate();
				  AlrivanProtoBufSerializer.Read(result,ActivityDateFields.Value,protoReader);
                    return result;}
		public static object ReadSingleActivityItem(ProtoReader protoReader) { ActivityItem  result = new ActivityItem();
				  AlrivanProtoBufSerializer.Read(result,ActivityItemFields.Value,protoReader);
                    return result;}
		public static object ReadSingleActivitySet(ProtoReader protoReader) { ActivitySet  result = new ActivitySet();
				  AlrivanProtoBufSerializer.Read(result,ActivitySetFields.Value,protoReader);
                    // The initializer runs only after Read has filled both the set's id and its
                    // ACTIVITIES list, so the order in which they appear in the stream does not
                    // matter.
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(ActivitySet x) { 
                if (x.ACTIVITIES != null) { 
                    foreach(var item in x.ACTIVITIES) { 
                        // This overwrites whatever id each child carried. For example, with
                        // ACTIVITYSET_ID 7 and three activities, all three end with 7. A null list
                        // is skipped and an empty one loops zero times, but elements are not
                        // null-checked, so each must be non-null.
                        item.ACTIVITYSET_ID = x.ACTIVITYSET_ID;
                    }
                } 
			}
		public static object ReadSingleActivitySetActivity(ProtoReader protoReader) { ActivitySetActivity  result = new ActivitySetActivity();
				  AlrivanProtoBufSerializer.Read(result,ActivitySetActivityFields.Value,protoReader);
                    return result;}
		public static object ReadSingleActivitySetAssignment(ProtoReader protoReader) { ActivitySetAssignment  result = new ActivitySetAssignment();
				  AlrivanProtoBufSerializer.Read(result,ActivitySetAssignmentFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// The body is empty, so the call from ReadSingleActivitySetAssignment leaves the
			    /// object exactly as Read filled it.
			    /// </summary>
			    private static void InitializeApiResponse(ActivitySetAssignment x) { 
                }
		public static object ReadSingleActivityTabInfo(ProtoReader protoReader) { ActivityTabInfo  result = new ActivityTabInfo();
				  AlrivanProtoBufSerializer.Read(result,ActivityTabInfoFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(ActivityTabInfo x) { 
                // Each section goes to the overload for the list's element type, one call per
                // entry in list order. A null SECTIONS list is skipped.
                if (x.SECTIONS != null) { 
                    foreach(var item in x.SECTIONS) { 
                        InitializeApiResponse(item);
                    }
                } 
			}
		public static object ReadSingleActivityTabSection(ProtoReader protoReader) { ActivityTabSection  result = new ActivityTabSection();
				  AlrivanProtoBufSerializer.Read(result,ActivityTabSectionFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Also empty, so reading an ActivityTabSection on its own yields the raw Read
			    /// result.
			    /// </summary>
			    private static void InitializeApiResponse(ActivityTabSection x) { 
                }
		public static object ReadSingleApplyMacroResult(ProtoReader protoReader) { ApplyMacroResult  result = new ApplyMacroResult();
				  AlrivanProtoBufSerializer.Read(result,ApplyMacroResultFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// TICKET_DETAIL and FILE_ATTACHMENTS are checked independently, so either, both or
			    /// neither may be present. The single detail is initialized before the attachments.
			    /// </summary>
			    private static void InitializeApiResponse(ApplyMacroResult x) { 
                if ((object)x.TICKET_DETAIL != null) { 
                    InitializeApiResponse(x.TICKET_DETAIL);
				}
                if (x.FILE_ATTACHMENTS != null) { 
                    foreach(var item in x.FILE_ATTACHMENTS) { 
                        InitializeApiResponse(item);
                    }
                } 
			}
		public static object ReadSingleAppMetadata(ProtoReader protoReader) { AppMetadata  result = new AppMetadata();
				  AlrivanProtoBufSerializer.Read(result,AppMetadataFields.Value,protoReader);
                    return result;}
		public static object ReadSingleAutoFollowSettings(ProtoReader protoReader) { AutoFollowSettings  result = new AutoFollowSettings();
				  AlrivanProtoBufSerializer.Read(result,AutoFollowSettingsFields.Value,protoReader);
                    return result;}
		public static object ReadSingleBulkActionMenuItem(ProtoReader protoReader) { BulkActionMenuItem  result = new BulkActionMenuItem();
				  AlrivanProtoBufSerializer.Read(result,BulkActionMenuItemFields.Value,protoReader);
                    return result;}
		/// <summary>
		/// BulkApplyMacro also has an empty post-read step.
		/// </summary>
		public static object ReadSingleBulkApplyMacro(ProtoReader protoReader) { BulkApplyMacro  result = new BulkApplyMacro();
				  AlrivanProtoBufSerializer.Read(result,BulkApplyMacroFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(BulkApplyMacro x) { 
                }
		public static object ReadSingleBulkEdit(ProtoReader protoReader) { BulkEdit  result = new BulkEdit();
				  AlrivanProtoBufSerializer.Read(result,BulkEditFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(BulkEdit x) { 
                // One call per FIELDS entry, in list order. A null FIELDS list leaves the edit as
                // read.
                if (x.FIELDS != null) { 
                    foreach(var item in x.FIELDS) { 
                        InitializeApiResponse(item);
                    }
                } 
			}
		public static object ReadSingleBulkObject(ProtoReader protoReader) { BulkObject  result = new BulkObject();
				  AlrivanProtoBufSerializer.Read(result,BulkObjectFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(BulkObject x) { 
                // Same walk as BulkEdit, applied to this object's own FIELDS list.
                if (x.FIELDS != null) { 
                    foreach(var item in x.FIELDS) { 
                        InitializeApiResponse(item);
                    }
                } 
			}
		public static object ReadSingleCalendarEventLite(ProtoReader protoReader) { CalendarEventLite  result = new CalendarEventLite();
				  AlrivanProtoBufSerializer.Read(result,CalendarEventLiteFields.Value,protoReader);
                    return result;}
		public static object ReadSingleCalendarItems(ProtoReader protoReader) { CalendarItems  result = new CalendarItems();
				  AlrivanProtoBufSerializer.Read(result,CalendarItemsFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Empty body: CalendarItems gets no adjustment after Read.
			    /// </summary>
			    private static void InitializeApiResponse(CalendarItems x) { 
                }
		public static object ReadSingleCalendarMilestoneLite(ProtoReader protoReader) { CalendarMilestoneLite  result = new CalendarMilestoneLite();
				  AlrivanProtoBufSerializer.Read(result,CalendarMilestoneLiteFields.Value,protoReader);
                    return result;}
		public static object ReadSingleCalendarStatistics(ProtoReader protoReader) { CalendarStatistics  result = new CalendarStatistics();
				  AlrivanProtoBufSerializer.Read(result,CalendarStatisticsFields.Value,protoReader);
                    return result;}
		public static object ReadSingleCalendarTaskLite(ProtoReader protoReader) { CalendarTaskLite  result = new CalendarTaskLite();
				  AlrivanProtoBufSerializer.Read(result,CalendarTaskLiteFields.Value,protoReader);
                    return result;}
		public static object ReadSingleCheckRecords(ProtoReader protoReader) { CheckRecords  result = new CheckRecords();
				  AlrivanProtoBufSerializer.Read(result,CheckRecordsFields.Value,protoReader);
                    return result;}
		public static object ReadSingleCloudFileAttachment(ProtoReader protoReader) { CloudFileAttachment  result = new CloudFileAttachment();
				  AlrivanProtoBufSerializer.Read(result,CloudFileAttachmentFields.Value,protoReader);
                    return result;}
		public static object ReadSingleComment(ProtoReader protoReader) { Comment  result = new Comment();
				  AlrivanProtoBufSerializer.Read(result,CommentFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(Comment x) { 
                // Only RELATED is initialized. The comment's other data stays as Read produced it.
                if ((object)x.RELATED != null) { 
                    InitializeApiResponse(x.RELATED);
				} 
			}
		public static object ReadSingleCompositeRecordKey(ProtoReader protoReader) { CompositeRecordKey  result = new CompositeRecordKey();
				  AlrivanProtoBufSerializer.Read(result,CompositeRecordKeyFields.Value,protoReader);
                    return result;}
		public static object ReadSingleContact(ProtoReader protoReader) { Contact  result = new Contact();
				  AlrivanProtoBufSerializer.Read(result,ContactFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Performs the fullest pass among these overloads. It copies the id onto DATES and
			    /// TAGS, recurses into RELATED, each CUSTOMFIELDS_METADATA entry and both layouts,
			    /// and finally calls the contact's own initializer.
			    /// </summary>
			    private static void InitializeApiResponse(Contact x) { 
                if (x.DATES != null) { 
                    foreach(var item in x.DATES) { 
                        // Each date receives the contact's id. For example, CONTACT_ID 42 with two
                        // dates leaves both dates at 42, whatever the stream held for them.
                        item.CONTACT_ID = x.CONTACT_ID;
                    }
                } 
                if (x.TAGS != null) { 
                    foreach(var item in x.TAGS) { 
                        // Tags get the id the same way, so after this pass dates and tags carry
                        // their parent's CONTACT_ID.
                        item.CONTACT_ID = x.CONTACT_ID;
                    }
                } 
                if ((object)x.RELATED != null) { 
                    InitializeApiResponse(x.RELATED);
				}
                // Each custom field metadata entry is handed to the overload for its element type.
                // A null list is skipped.
                if (x.CUSTOMFIELDS_METADATA != null) { 
                    foreach(var item in x.CUSTOMFIELDS_METADATA) { 
                        InitializeApiResponse(item);
                    }
                } 
                if ((object)x.EDIT_LAYOUT != null) { 
                    InitializeApiResponse(x.EDIT_LAYOUT);
				}
                if ((object)x.DETAIL_LAYOUT != null) { 
                    InitializeApiResponse(x.DETAIL_LAYOUT);
				}
            // Called last, after ids are copied and nested members initialized. Moving it earlier
            // would run the contact's own setup before its children carry the parent id.
            x.InitializeApiResponse();
			}
		public static object ReadSingleContactDate(ProtoReader protoReader) { ContactDate  result = new ContactDate();
				  AlrivanProtoBufSerializer.Read(result,ContactDateFields.Value,protoReader);
                    return result;}
		public static object ReadSingleContactImport(ProtoReader protoReader) { ContactImport  result = new ContactImport();
				  AlrivanProtoBufSerializer.Read(result,ContactImportFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(ContactImport x) { 
                // Each entry of CONTACTS is passed to the overload for its element type, one at a
                // time in list order.
                if (x.CONTACTS != null) { 
                    foreach(var item in x.CONTACTS) { 
                        InitializeApiResponse(item);
                    }
                } 
			}
		public static object ReadSingleContactLink(ProtoReader protoReader) { ContactLink  result = new ContactLink();
				  AlrivanProtoBufSerializer.Read(result,ContactLinkFields.Value,protoReader);
                    return result;}
		public static object ReadSingleContactTag(ProtoReader protoReader) { ContactTag  result = new ContactTag();
				  AlrivanProtoBufSerializer.Read(result,ContactTagFields.Value,protoReader);
                    return result;}
		public static object ReadSingleCountry(ProtoReader protoReader) { Country  result = new Country();
				  AlrivanProtoBufSerializer.Read(result,CountryFields.Value,protoReader);
                    return result;}
		public static object ReadSingleCurrency(ProtoReader protoReader) { Currency  result = new Currency();
				  AlrivanProtoBufSerializer.Read(result,CurrencyFields.Value,protoReader);
                    return result;}
		public static object ReadSingleCustomAppDefinition(ProtoReader protoReader) { CustomAppDefinition  result = new CustomAppDefinition();
				  AlrivanProtoBufSerializer.Read(result,CustomAppDefinitionFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(CustomAppDefinition x) { 
                if (x.OBJECTS != null) { 
                    foreach(var item in x.OBJECTS) { 
                        // Stamps CUSTOM_APP_ID on every entry in OBJECTS, so each child carries
                        // the id of the definition it was read under. A null OBJECTS list is
                        // skipped, and elements must be non-null.
                        item.CUSTOM_APP_ID = x.CUSTOM_APP_ID;
                    }
                } 
			}
		public static object ReadSingleCustomAppEntityDefinition(ProtoReader protoReader) { CustomAppEntityDefinition  result = new CustomAppEntityDefinition();
				  AlrivanProtoBufSerializer.Read(result,CustomAppEntityDefinitionFields.Value,protoReader);
                    return result;}
		public static object ReadSingleCustomButton(ProtoReader protoReader) { CustomButton  result = new CustomButton();
				  AlrivanProtoBufSerializer.Read(result,CustomButtonFields.Value,protoReader);
                    return result;}
		public static object ReadSingleDateToRemember(ProtoReader protoReader) { DateToRemember  result = new DateToRemember();
				  AlrivanProtoBufSerializer.Read(result,DateToRememberFields.Value,protoReader);
                    return result;}
		public static object ReadSingleDefaultItemVisibilitySettings(ProtoReader protoReader) { DefaultItemVisibilitySettings  result = new DefaultItemVisibilitySettings();
				  AlrivanProtoBufSerializer.Read(result,DefaultItemVisibilitySettingsFields.Value,protoReader);
                    return result;}
		public static object ReadSingleDetail(ProtoReader protoReader) { Detail  result = new Detail();
				  AlrivanProtoBufSerializer.Read(result,DetailFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// The five tab members are checked one by one, so any subset can be null. Present
			    /// members are initialized in this order: header, detail, related, activity,
			    /// milestone.
			    /// </summary>
			    private static void InitializeApiResponse(Detail x) { 
                if ((object)x.HEADER_INFO != null) { 
                    InitializeApiResponse(x.HEADER_INFO);
				}
                if ((object)x.DETAIL_TAB_INFO != null) { 
                    InitializeApiResponse(x.DETAIL_TAB_INFO);
				}
                if ((object)x.RELATED_TAB_INFO != null) { 
                    InitializeApiResponse(x.RELATED_TAB_INFO);
				}
                if ((object)x.ACTIVITY_TAB_INFO != null) { 
                    InitializeApiResponse(x.ACTIVITY_TAB_INFO);
				}
                if ((object)x.MILESTONE_TAB_INFO != null) { 
                    InitializeApiResponse(x.MILESTONE_TAB_INFO);
				} 
			}
		public static object ReadSingleDetailHeaderInfo(ProtoReader protoReader) { DetailHeaderInfo  result = new DetailHeaderInfo();
				  AlrivanProtoBufSerializer.Read(result,DetailHeaderInfoFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Walks two separate lists, FIELDS and then HIGHLIGHT_RENDER_ITEMS. A null in one
			    /// list does not stop the other from being processed.
			    /// </summary>
			    private static void InitializeApiResponse(DetailHeaderInfo x) { 
                if (x.FIELDS != null) { 
                    foreach(var item in x.FIELDS) { 
                        InitializeApiResponse(item);
                    }
                } 
                if (x.HIGHLIGHT_RENDER_ITEMS != null) { 
                    foreach(var item in x.HIGHLIGHT_RENDER_ITEMS) { 
                        InitializeApiResponse(item);
                    }
                } 
			}
		public static object ReadSingleDetailTabInfo(ProtoReader protoReader) { DetailTabInfo  result = new DetailTabInfo();
				  AlrivanProtoBufSerializer.Read(result,DetailTabInfoFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Sections are initialized before LAYOUT_RULES. The two loops read no shared data,
			    /// so their order only affects the sequence of calls.
			    /// </summary>
			    private static void InitializeApiResponse(DetailTabInfo x) { 
                if (x.SECTIONS != null) { 
                    foreach(var item in x.SECTIONS) { 
                        InitializeApiResponse(item);
                    }
                } 
                if (x.LAYOUT_RULES != null) { 
                    foreach(var item in x.LAYOUT_RULES) { 
                        InitializeApiResponse(item);
                    }
                } 
			}
		public static object ReadSingleDocumentTemplate(ProtoReader protoReader) { DocumentTemplate  result = new DocumentTemplate();
				  AlrivanProtoBufSerializer.Read(result,DocumentTemplateFields.Value,protoReader);
                    return result;}
		public static object ReadSingleDropdownOption(ProtoReader protoReader) { DropdownOption  result = new DropdownOption();
				  AlrivanProtoBufSerializer.Read(result,DropdownOptionFields.Value,protoReader);
                    return result;}
		public static object ReadSingleEdit(ProtoReader protoReader) { Edit  result = new Edit();
				  AlrivanProtoBufSerializer.Read(result,EditFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Same two-list walk as DetailTabInfo, applied to the edit's own SECTIONS and
			    /// LAYOUT_RULES.
			    /// </summary>
			    private static void InitializeApiResponse(Edit x) { 
                if (x.SECTIONS != null) { 
                    foreach(var item in x.SECTIONS) { 
                        InitializeApiResponse(item);
                    }
                } 
                if (x.LAYOUT_RULES != null) { 
                    foreach(var item in x.LAYOUT_RULES) { 
                        InitializeApiResponse(item);
                    }
                } 
			}
		public static object ReadSingleEditField(ProtoReader protoReader) { EditField  result = new EditField();
				  AlrivanProtoBufSerializer.Read(result,EditFieldFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Empty body: an EditField is returned as Read filled it.
			    /// </summary>
			    private static void InitializeApiResponse(EditField x) { 
                }
		public static object ReadSingleEmail(ProtoReader protoReader) { Email  result = new Email();
				  AlrivanProtoBufSerializer.Read(result,EmailFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Copies EMAIL_ID onto every link and tag, then initializes RELATED and both
			    /// layouts. Unlike Contact, no call is made on the email itself at the end.
			    /// </summary>
			    private static void InitializeApiResponse(Email x) { 
                if (x.EMAILLINKS != null) { 
                    foreach(var item in x.EMAILLINKS) { 
                        // For example, with EMAIL_ID 15 and two links and two tags, all four
                        // children end with EMAIL_ID 15.
                        item.EMAIL_ID = x.EMAIL_ID;
                    }
                } 
                if (x.TAGS != null) { 
                    foreach(var item in x.TAGS) { 
                        item.EMAIL_ID = x.EMAIL_ID;
                    }
                } 
                if ((object)x.RELATED != null) { 
                    InitializeApiResponse(x.RELATED);
				}
                if ((object)x.EDIT_LAYOUT != null) { 
                    InitializeApiResponse(x.EDIT_LAYOUT);
				}
                if ((object)x.DETAIL_LAYOUT != null) { 
                    InitializeApiResponse(x.DETAIL_LAYOUT);
				} 
			}
		public static object ReadSingleEmailCompose(ProtoReader protoReader) { EmailCompose  result = new EmailCompose();
				  AlrivanProtoBufSerializer.Read(result,EmailComposeFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(EmailCompose x) { 
                // Template options and template files are walked in turn, each entry through the
                // overload for its element type. Either list may be null.
                if (x.EMAIL_TEMPLATE_OPTIONS != null) { 
                    foreach(var item in x.EMAIL_TEMPLATE_OPTIONS) { 
                        InitializeApiResponse(item);
                    }
                } 
                if (x.TEMPLATE_FILES != null) { 
                    foreach(var item in x.TEMPLATE_FILES) { 
                        InitializeApiResponse(item);
                    }
                } 
			}
		public static object ReadSingleEmailLink(ProtoReader protoReader) { EmailLink  result = new EmailLink();
				  AlrivanProtoBufSerializer.Read(result,EmailLinkFields.Value,protoReader);
                    return result;}
		public static object ReadSingleEmailPreviewMessage(ProtoReader protoReader) { EmailPreviewMessage  result = new EmailPreviewMessage();
				  AlrivanProtoBufSerializer.Read(result,EmailPreviewMessageFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Empty body: no adjustment is made to EmailPreviewMessage.
			    /// </summary>
			    private static void InitializeApiResponse(EmailPreviewMessage x) { 
                }
		public static object ReadSingleEmailRecipient(ProtoReader protoReader) { EmailRecipient  result = new EmailRecipient();
				  AlrivanProtoBufSerializer.Read(result,EmailRecipientFields.Value,protoReader);
                    return result;}
		public static object ReadSingleEmailSchedule(ProtoReader protoReader) { EmailSchedule  result = new EmailSchedule();
				  AlrivanProtoBufSerializer.Read(result,EmailScheduleFields.Value,protoReader);
                    return result;}
		public static object ReadSingleEmailTag(ProtoReader protoReader) { EmailTag  result = new EmailTag();
				  AlrivanProtoBufSerializer.Read(result,EmailTagFields.Value,protoReader);
                    return result;}
		public static object ReadSingleEmailTemplate(ProtoReader protoReader) { EmailTemplate  result = new EmailTemplate();
				  AlrivanProtoBufSerializer.Read(result,EmailTemplateFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Empty as well, so a directly read EmailTemplate is returned unchanged after
			    /// Read.
			    /// </summary>
			    private static void InitializeApiResponse(EmailTemplate x) { 
                }
		public static object ReadSingleEmailTemplateFileAttachment(ProtoReader protoReader) { EmailTemplateFileAttachment  result = new EmailTemplateFileAttachment();
				  AlrivanProtoBufSerializer.Read(result,EmailTemplateFileAttachmentFields.Value,protoReader);
                    return result;}
		public static object ReadSingleEmailTemplateGroup(ProtoReader protoReader) { EmailTemplateGroup  result = new EmailTemplateGroup();
				  AlrivanProtoBufSerializer.Read(result,EmailTemplateGroupFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    private static void InitializeApiResponse(EmailTemplateGroup x) { 
                // Each ITEMS entry goes to the overload for its element type. A null ITEMS list
                // leaves the group as read.
                if (x.ITEMS != null) { 
                    foreach(var item in x.ITEMS) { 
                        InitializeApiResponse(item);
                    }
                } 
			}
		public static object ReadSingleEntity(ProtoReader protoReader) { Entity  result = new Entity();
				  AlrivanProtoBufSerializer.Read(result,EntityFields.Value,protoReader);
                    InitializeApiResponse(result);
                    return result;}
			    /// <summary>
			    /// Same kinds of steps as Contact but without copying ids: custom field metadata,
			    /// both layouts and RELATED, then the entity's own initializer. RELATED is visited
			    /// after the layouts here, whereas Contact visits it before them.
			    /// </summary>
			    private static void InitializeApiResponse(Entity x) { 
                if (x.CUSTOMFIELDS_METADATA != null) { 
                    foreach(var item in x.CUSTOMFIELDS_METADATA) { 
                        InitializeApiResponse(item);
                    }
                } 
                if ((object)x.EDIT_LAYOUT != null) { 
                    InitializeApiResponse(x.EDIT_LAYOUT);
				}
                if ((object)x.DETAIL_LAYOUT != null) { 
                    InitializeApiResponse(x.DETAIL_LAYOUT);
				}
                if ((object)x.RELATED != null) { 
                    InitializeApiResponse(x.RELATED);
				}
            // As in Contact, the instance method runs only after every nested member present has
            // been initialized.
            x.InitializeApiResponse();
			}
		/// <summary>
		/// Plain reader: EntityActionMenuItem is returned as Read filled it, with no nested walk.
		/// </summary>
		public static object ReadSingleEntityActionMenuItem(ProtoReader protoReader) { EntityActionMenuItem  result = new EntityActionMenuItem();
				  AlrivanProtoBufSerializer.Read(result,EntityActionMenuItemFields.Value,protoReader);
                    return result;}
    }
}
