// Working replacement of the CRM web API: builds list rows, detail and edit layouts and filter
// options from a stored record and its object's field definitions, as the app's BL classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NorvoNo.BL;

namespace CrmServer
{
    public static class Layouts
    {
        // Field type -> (FIELD_TYPE, detail RENDER_ITEM_TYPE, edit RENDER_ITEM_TYPE), in the names the
        // app's detail and edit processors switch on.
        static readonly Dictionary<string, (string Field, string Detail, string Edit)> Types = new Dictionary<string, (string, string, string)>
        {
            ["text"] = ("TEXT", "TEXT", "TEXT"),
            ["email"] = ("EMAIL", "EMAIL", "EMAIL"),
            ["phone"] = ("PHONE", "PHONE_WITH_ACTIONS", "PHONE"),
            ["url"] = ("URL", "WEBSITE", "WEBSITE"),
            ["multiline"] = ("MULTILINETEXT", "LONG_TEXT", "MULTILINE_TEXT"),
            ["html"] = ("MULTILINETEXT", "REDACTOR_TEXT", "REDACTOR"), // rich text, which the app shows and edits as HTML
            ["date"] = ("DATE", "DATE", "DATE"),
            ["datetime"] = ("DATETIME", "DATE_TIME", "DATETIME"),
            ["bool"] = ("BIT", "CHECKBOX", "BIT"),
            ["number"] = ("NUMERIC", "NUMERIC", "INTEGER"),
            ["dropdown"] = ("DROPDOWN", "DROPDOWN", "DROPDOWN"),
            ["lookup"] = ("LOOKUP", "LINK", "LOOKUP"),
            ["user"] = ("LOOKUP", "LINKED_USER", "LOOKUP"),
            ["name"] = ("TEXT", "FULL_NAME", "FULL_NAME"),
            ["dates"] = ("DATE", "DATE_TO_REMEMBER", "DATES_TO_REMEMBER"), // a contact's dates to remember, one field per date
            ["domains"] = ("LINK_EMAIL", "EMAIL_DOMAINS", "EMAIL_DOMAINS"), // an organisation's email domains, a list
            ["ccbcc"] = ("JSON", "TICKET_CC_BCC", "TICKET_CC_BCC"), // the people copied on a ticket, as the app's EmailRecipient list in JSON
            ["multiselect"] = ("MULTISELECT", "MULTISELECT", "MULTISELECT"), // several of its options
            ["rating"] = ("NUMBER", "NUMERIC", "RATING"), // a whole number in its range: a slider on the form, a number in bulk edit
            ["image"] = ("IMAGE", "IMAGE", "IMAGE"), // a picture: the id of its file, uploaded for the field
        };

        // Items of several fields (a field's "part"): label, detail type (null: the details show each part alone) and edit type.
        static readonly Dictionary<string, (string Label, string Detail, string Edit)> Parts = new Dictionary<string, (string, string, string)>
        {
            ["ADDRESS"] = ("Address", "ADDRESS", "ADDRESS"),
            ["OPPORTUNITY_VALUE"] = ("Value", null, "OPPORTUNITY_VALUE"), // currency, amount, bid type and duration
        };

        static readonly string[] NameParts = { "SALUTATION", "FIRST_NAME", "LAST_NAME" };

        // Lookups the edit form shows with pickers of their own: an opportunity's pipeline, and its stage (from that pipeline's stages).
        static readonly Dictionary<string, string> EditPickers = new Dictionary<string, string> { ["Pipeline"] = "PIPELINE", ["PipelineStage"] = "PIPELINE_STAGE_SET" };

        // Fields the details show in views of their own, by a lookup's object or a field's id: a lead's status (a tap sets
        // another) and an opportunity's state (a tap opens its editor).
        static readonly Dictionary<string, string> DetailViews = new Dictionary<string, string> { ["LeadStatus"] = "LEAD_STATUS", ["OPPORTUNITY_STATE"] = "OPPORTUNITY_STATE" };

        // The field a list row carries for the app to read: a ticket's status badge, a price book's standard flag.
        static readonly Dictionary<string, string> RowFields = new Dictionary<string, string> { ["TICKET"] = "TICKET_STATUS", ["PRICEBOOK"] = "IS_STANDARD" };

        public static EntityField Field(Store s, FieldDef f, object v, UserAccount me = null, bool isNew = false)
        {
            var ef = new EntityField
            {
                FIELD_ID = f.Id,
                FIELD_LABEL = f.Label,
                FIELD_TYPE = Types[f.Type].Field,
                FIELD_DEFINITION = new EntityFieldDefinition { EDITABLE = true, VISIBLE = true, REQUIRED = f.Required }
            };
            var def = ef.FIELD_DEFINITION;
            switch (f.Type)
            {
                case "number":
                    ef.DECIMAL_VALUE = (decimal?)v;
                    ef.STRING_VALUE = s.Display(f, v);
                    break;
                case "bool": ef.BOOLEAN_VALUE = (bool?)v; break;
                case "domains": ef.STRING_VALUES = (v as List<string>)?.ToList(); break;
                case "date": case "datetime": ef.DATE_VALUE = (DateTime?)v; break;
                case "lookup": case "user":
                    var type = f.Type == "user" ? "USER" : f.Object;
                    if (v is long id) { ef.RECORD_VALUE = new CompositeRecordKey { RECORD_TYPE = type, RECORD_ID = id }; ef.STRING_VALUE = s.Display(f, v); }
                    def.DEFAULT_RECORD_VALUE = new CompositeRecordKey { RECORD_TYPE = type };
                    if (isNew && f.Type == "user" && me != null) { def.DEFAULT_RECORD_VALUE.RECORD_ID = me.Id; def.DEFAULT_STRING_VALUE = me.Name; }
                    break;
                case "dropdown":
                    ef.STRING_VALUE = v as string;
                    def.OPTIONS = f.Options.Select(o => o.Key).ToList();
                    def.DROPDOWN_OPTIONS = f.Options.Select(o => new DropdownOption { OPTION_VALUE = o.Key, OPTION_DISPLAY = o.Value }).ToList();
                    if (v is string key) ef.DROPDOWN_OPTION_VALUE = new DropdownOption { OPTION_VALUE = key, OPTION_DISPLAY = s.Display(f, v) };
                    if (isNew) def.DEFAULT_STRING_VALUE = f.Default;
                    break;
                case "ccbcc": ef.JSON = v as string; break;
                case "multiselect":
                    ef.STRING_VALUES = v as List<string>;
                    def.OPTIONS = f.Options.Select(o => o.Key).ToList();
                    def.DROPDOWN_OPTIONS = f.Options.Select(o => new DropdownOption { OPTION_VALUE = o.Key, OPTION_DISPLAY = o.Value }).ToList();
                    def.SEARCHABLE = false;
                    break;
                case "rating":
                    ef.DECIMAL_VALUE = (decimal?)v;
                    ef.STRING_VALUE = s.Display(f, v);
                    def.NUMERIC_RANGE = new NumericRange { MIN = (int)(f.Min ?? 0), MAX = (int)(f.Max ?? 5) };
                    break;
                case "image":
                    if (v is long file) { ef.RECORD_VALUE = new CompositeRecordKey { RECORD_TYPE = "FileAttachment", RECORD_ID = file }; ef.STRING_VALUE = s.Display(f, v); }
                    break;
                default: ef.STRING_VALUE = v as string; break;
            }
            return ef;
        }

        // The team a record (a task) is given to, where it has no user of its own.
        static FieldValue TeamValue(Store s, Dictionary<string, object> r) => Store.Get(r, "ASSIGNED_TEAM_ID") is long team ? new FieldValue { STRING_VALUE = s.TeamName(team) } : null;

        static FieldValue Value(Store s, FieldDef f, object v) =>
            v == null ? null : v is DateTime d ? new FieldValue { DATE_VALUE = d, STRING_VALUE = ListDate(f, d) } : v is bool b ? new FieldValue { BOOLEAN_VALUE = b, STRING_VALUE = f.Label }
            : new FieldValue { STRING_VALUE = s.Display(f, v), DECIMAL_VALUE = v as decimal? };

        /// <summary>
        /// A date as the app's own list rows show one (its ToListDateString and ToListDateTimeString), in the user's time
        /// zone (UTC): "Mar 5" in this year, else the short date; a date and time of today shows its time.
        /// </summary>
        static string ListDate(FieldDef f, DateTime d)
        {
            var today = DateTime.UtcNow.Date;
            if (f.Type == "datetime" && d.Date == today) return d.ToString("t", CultureInfo.InvariantCulture);
            return d.ToString(d.Year == today.Year ? "MMM d" : "d", CultureInfo.InvariantCulture);
        }

        public static ListHeader Row(Store s, ObjectDef o, Dictionary<string, object> r, string groupField = null)
        {
            FieldValue Slot(int i) => i < o.List.Count && o.Field(o.List[i]) is FieldDef f ? Value(s, f, Store.Get(r, f.Id)) ?? (f.Id == "OWNER_USER_ID" ? TeamValue(s, r) : null) : null;
            var group = o.Field(groupField ?? "");
            return new ListHeader
            {
                ID = (long)r["ID"],
                OBJECT_NAME = o.Name,
                TITLE = new FieldValue { STRING_VALUE = s.RecordName(o, r) },
                SUBTITLE = Slot(0),
                SUBSUBTITLE = o.List.Count > 2 ? Slot(1) : null,
                SIDE_DETAIL = Slot(o.List.Count > 2 ? 2 : 1),
                ICON = new IconValue { ICON_NAME = o.Name.ToLowerInvariant(), ACTIVITY_COMPLETED = Store.Get(r, "COMPLETED") as bool? },
                ENTITY_FIELDS = RowFields.TryGetValue(o.Name, out var rowField) ? new List<EntityField> { Field(s, o.Field(rowField), Store.Get(r, rowField)) } : null,
                GROUP_BY = group == null ? null : new FieldValue { STRING_VALUE = s.Display(group, Store.Get(r, group.Id)) ?? "" }
            };
        }

        // An item is required only as a whole (an object's name where a first or a last name is enough); a required field is
        // required on its field, so the app reports it once.
        static EntityRenderItem Item(FieldDef f, string type, List<EntityField> fields, bool required = false) => new EntityRenderItem
        {
            RENDER_ITEM_ID = f.Type == "name" ? "FULL_NAME" : f.Id,
            RENDER_ITEM_LABEL = f.Type == "name" ? "Name" : f.Label,
            RENDER_ITEM_TYPE = type,
            FIELDS = fields,
            RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition { REQUIRED = required }
        };

        // The edit form's activity set item: no field of its own; the app fills it from the stage picked.
        static EntityRenderItem ActivitySetItem() => new EntityRenderItem
        {
            RENDER_ITEM_ID = "ACTIVITY_SET",
            RENDER_ITEM_LABEL = "Activity set",
            RENDER_ITEM_TYPE = "ACTIVITY_SET",
            FIELDS = new List<EntityField>(),
            RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition()
        };

        /// <summary>A task's related-to item: its opportunity and stage, or its project and milestone, edited as one.</summary>
        static EntityRenderItem RelatedTo(Store s, ObjectDef o, Dictionary<string, object> r, UserAccount me, bool isNew) => new EntityRenderItem
        {
            RENDER_ITEM_ID = "RELATED_TO", RENDER_ITEM_LABEL = "Related to", RENDER_ITEM_TYPE = "TASKRELATEDTO",
            FIELDS = o.Fields.Where(f => f.RelatedTo).Select(f => Field(s, f, Store.Get(r, f.Id), me, isNew)).ToList(), RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition()
        };

        /// <summary>
        /// One section per distinct section name, in field order; the person-name parts form one
        /// FULL_NAME item (with SALUTATION, which the edit form needs). Detail skips empty values, but for an image
        /// (the app shows its upload still going there).
        /// </summary>
        static List<EntitySection> Sections(Store s, ObjectDef o, Dictionary<string, object> r, bool edit, UserAccount me, bool isNew)
        {
            var sections = new List<EntitySection>();
            foreach (var name in o.Fields.Select(f => f.Section ?? o.Label).Distinct())
            {
                var items = new List<EntityRenderItem>();
                foreach (var f in o.Fields.Where(x => (x.Section ?? o.Label) == name))
                {
                    if (f.Type == "name")
                    {
                        if (items.Any(x => x.RENDER_ITEM_ID == "FULL_NAME")) continue;
                        var parts = NameParts.Select(id => Field(s, o.Field(id) ?? new FieldDef { Id = id, Label = "Salutation", Type = "name" }, Store.Get(r, id))).ToList();
                        if (edit || parts.Any(x => x.STRING_VALUE != null))
                            items.Add(Item(f, edit ? Types[f.Type].Edit : Types[f.Type].Detail, parts, o.NameRequired));
                        continue;
                    }
                    if (edit && f.RelatedTo)
                    {
                        if (!items.Any(x => x.RENDER_ITEM_TYPE == "TASKRELATEDTO")) items.Add(RelatedTo(s, o, r, me, isNew));
                        continue;
                    }
                    if (f.Part != null && (edit || Parts[f.Part].Detail != null))
                    {
                        if (!items.Any(x => x.RENDER_ITEM_ID == f.Part) && PartItem(s, o, r, f.Part, edit, me, isNew) is EntityRenderItem part) items.Add(part);
                        continue;
                    }
                    if (f.Id == "OWNER_USER_ID" && o.Name == "TASK") // a task is given to a user or a team
                    {
                        if (Assignment(s, f, r, edit, me, isNew) is EntityRenderItem assignment) items.Add(assignment);
                        continue;
                    }
                    var v = Store.Get(r, f.Id);
                    if (!edit && v == null && f.Type != "image" || edit && (f.When != null || f.Hidden)) continue;
                    if (f.Type == "dates")
                    {
                        items.Add(Item(f, edit ? Types[f.Type].Edit : Types[f.Type].Detail, DateFields(f, v as List<DateToRemember>)));
                        continue;
                    }
                    items.Add(Item(f, edit ? EditPickers.GetValueOrDefault(f.Object ?? "", Types[f.Type].Edit) : Types[f.Type].Detail, new List<EntityField> { Field(s, f, v, me, isNew) }));
                    if (!edit && DetailViews.TryGetValue(f.Object ?? f.Id, out var view)) items[^1].RENDER_ITEM_TYPE = view;
                    if (edit && f.Object == "PipelineStage") items.Add(ActivitySetItem()); // the picked stage's activity set, whose summary the app's form shows under the stage picker
                    if (f.Type == "datetime" && o.Field("ALL_DAY") is FieldDef allDay) items[^1].FIELDS.Add(Field(s, allDay, Store.Get(r, allDay.Id))); // the all-day flag rides on the start and end items too, where the app's form and details read it
                    if (f.Id == "OWNER_USER_ID" && o.Secured) items.Add(Visibility(s, r, edit)); // who may see the record, under its owner
                }
                if (items.Count > 0)
                    sections.Add(new EntitySection { SECTION_ID = name.ToUpperInvariant().Replace(' ', '_'), SECTION_LABEL = name, RENDER_ITEMS = items, SECTION_DEFINITION = new EntitySectionDefinition { SECTION_VISIBLE = true } });
            }
            if (sections.Count == 0)
                sections.Add(new EntitySection { SECTION_ID = "MAIN", SECTION_LABEL = o.Label, RENDER_ITEMS = new List<EntityRenderItem>(), SECTION_DEFINITION = new EntitySectionDefinition { SECTION_VISIBLE = true } });
            if (TagsItem(o, r, edit) is EntityRenderItem tags) sections[0].RENDER_ITEMS.Add(tags);
            return sections;
        }

        /// <summary>The fields of one item of several parts, as one render item; in the details none when all its parts are empty.</summary>
        static EntityRenderItem PartItem(Store s, ObjectDef o, Dictionary<string, object> r, string part, bool edit, UserAccount me, bool isNew)
        {
            var fields = o.Fields.Where(x => x.Part == part).Select(x => Field(s, x, Store.Get(r, x.Id), me, isNew)).ToList();
            if (!edit && fields.All(x => string.IsNullOrEmpty(x.STRING_VALUE))) return null;
            return new EntityRenderItem
            {
                RENDER_ITEM_ID = part, RENDER_ITEM_LABEL = Parts[part].Label, RENDER_ITEM_TYPE = edit ? Parts[part].Edit : Parts[part].Detail, FIELDS = fields,
                RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition()
            };
        }

        /// <summary>A record's tags: in its details when it has any, and in the forms of objects whose forms edit them.</summary>
        static EntityRenderItem TagsItem(ObjectDef o, Dictionary<string, object> r, bool edit)
        {
            var tags = Store.Get(r, "#TAGS") as List<string> ?? new List<string>();
            if (edit ? !o.FormTags : tags.Count == 0) return null;
            return new EntityRenderItem
            {
                RENDER_ITEM_ID = "TAGS", RENDER_ITEM_LABEL = "Tags", RENDER_ITEM_TYPE = edit ? "TAGS" : "TAG", RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition(),
                FIELDS = new List<EntityField> { new EntityField { FIELD_ID = "TAGS", FIELD_LABEL = "Tags", FIELD_TYPE = "TAGS", STRING_VALUES = tags.ToList(), FIELD_DEFINITION = new EntityFieldDefinition { EDITABLE = true, VISIBLE = true } } }
            };
        }

        /// <summary>A record's dates to remember, a field each as the app reads one: name, date, its id and its two yearly flags.</summary>
        static List<EntityField> DateFields(FieldDef f, List<DateToRemember> dates) => (dates ?? new List<DateToRemember>()).Select(d => new EntityField
        {
            FIELD_ID = f.Id, FIELD_LABEL = f.Label, FIELD_TYPE = Types[f.Type].Field, STRING_VALUE = d.OCCASION_NAME, DATE_VALUE = d.OCCASION_DATE,
            RECORD_VALUE = new CompositeRecordKey { RECORD_TYPE = "IDateToRemember", RECORD_ID = d.DATE_ID ?? 0 },
            SUBVALUES = new List<EntityFieldSubvalue> { new EntityFieldSubvalue { SUBVALUE_NAME = "REPEAT_YEARLY", BOOLEAN_VALUE = d.REPEAT_YEARLY }, new EntityFieldSubvalue { SUBVALUE_NAME = "CREATE_TASK_YEARLY", BOOLEAN_VALUE = d.CREATE_TASK_YEARLY } },
            FIELD_DEFINITION = new EntityFieldDefinition { EDITABLE = true, VISIBLE = true }
        }).ToList();

        /// <summary>
        /// Who may see a record: on the form the app's SIMPLE_PERMISSIONS item (VISIBLE_TO, the team, the users' ids and
        /// names), in the details its PUBLIC_VISIBILITY item, "true" (public) when everyone may.
        /// </summary>
        static EntityRenderItem Visibility(Store s, Dictionary<string, object> r, bool edit)
        {
            var to = Store.Get(r, "VISIBLE_TO") as string;
            EntityField F(string id, string text) => new EntityField { FIELD_ID = id, FIELD_TYPE = "TEXT", STRING_VALUE = text, FIELD_DEFINITION = new EntityFieldDefinition { EDITABLE = true, VISIBLE = true } };
            if (!edit)
                return new EntityRenderItem { RENDER_ITEM_ID = "PUBLIC_VISIBILITY", RENDER_ITEM_LABEL = "Visibility", RENDER_ITEM_TYPE = "PUBLIC_VISIBILITY", FIELDS = new List<EntityField> { F("VISIBLE_TO", to == null || to == "EVERYONE" ? "true" : "false") }, RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition() };
            var team = Store.Get(r, "VISIBLE_TEAM_ID") as long?;
            var users = Store.Ids(Store.Get(r, "VISIBLE_USER_IDS") as string);
            var teamField = F("VISIBLE_TEAM_ID", s.TeamName(team));
            if (team != null) teamField.RECORD_VALUE = new CompositeRecordKey { RECORD_TYPE = "Security.Team", RECORD_ID = team.Value };
            var userField = F("VISIBLE_USER_IDS", Store.Get(r, "VISIBLE_USER_IDS") as string);
            userField.STRING_VALUES = users.Select(u => s.UserById(u)?.Name).Where(n => n != null).ToList();
            return new EntityRenderItem
            {
                RENDER_ITEM_ID = "PERMISSIONS", RENDER_ITEM_LABEL = "Visibility", RENDER_ITEM_TYPE = "SIMPLE_PERMISSIONS",
                FIELDS = new List<EntityField> { F("VISIBLE_TO", to ?? "EVERYONE"), teamField, userField }, RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition()
            };
        }

        /// <summary>
        /// A task's responsible user or team, the app's ASSIGNMENT item: on the form RESPONSIBLE_USER_ID (the task's owner
        /// field), ASSIGNED_TEAM_ID and OWNER_VISIBLE (the app adds COPY_TO_TEAM); in the details the user, else the team.
        /// </summary>
        static EntityRenderItem Assignment(Store s, FieldDef f, Dictionary<string, object> r, bool edit, UserAccount me, bool isNew)
        {
            var user = Field(s, f, Store.Get(r, f.Id), me, isNew);
            user.FIELD_ID = "RESPONSIBLE_USER_ID";
            var teamId = Store.Get(r, "ASSIGNED_TEAM_ID") as long?;
            var team = new EntityField
            {
                FIELD_ID = "ASSIGNED_TEAM_ID", FIELD_TYPE = "LOOKUP", STRING_VALUE = s.TeamName(teamId), FIELD_DEFINITION = new EntityFieldDefinition { EDITABLE = true, VISIBLE = true },
                RECORD_VALUE = teamId == null ? null : new CompositeRecordKey { RECORD_TYPE = "Security.Team", RECORD_ID = teamId.Value }
            };
            if (!edit && user.RECORD_VALUE == null && teamId == null) return null;
            var fields = !edit ? new List<EntityField> { user.RECORD_VALUE != null ? user : team } : new List<EntityField>
            {
                user, team, new EntityField { FIELD_ID = "OWNER_VISIBLE", FIELD_TYPE = "BIT", BOOLEAN_VALUE = Store.Get(r, "OWNER_VISIBLE") as bool? ?? false, FIELD_DEFINITION = new EntityFieldDefinition { EDITABLE = true, VISIBLE = true } }
            };
            return new EntityRenderItem { RENDER_ITEM_ID = "ASSIGNMENT", RENDER_ITEM_LABEL = f.Label, RENDER_ITEM_TYPE = "ASSIGNMENT", FIELDS = fields, RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition() };
        }

        public static Detail Detail(Store s, ObjectDef o, Dictionary<string, object> r, bool header, bool detail, bool related = false, bool activity = false, bool milestone = false, UserAccount me = null)
        {
            // Tab names as the app itself prints them; tasks and events have no activity tab.
            var tabs = new List<NorvoNo.Reference.DetailTabType> { NorvoNo.Reference.DetailTabType.Details, NorvoNo.Reference.DetailTabType.Related };
            if (o.HasActivities && o.Menu) tabs.Add(NorvoNo.Reference.DetailTabType.Activity);
            if (o.Name == "PROJECT") tabs.Add(NorvoNo.Reference.DetailTabType.Milestone);
            var result = new Detail { RECORD_TYPE = o.Name, RECORD_ID = (long)r["ID"], TAB_OPTIONS = tabs.Select(t => t.ToString()).ToList() };
            if (header)
            {
                var fields = new List<EntityField> { new EntityField { FIELD_ID = "RECORD_NAME", FIELD_TYPE = "TEXT", STRING_VALUE = s.RecordName(o, r) } };
                fields.AddRange(o.Fields.Where(f => f.Header || f.Id == "OWNER_USER_ID").Select(f => Field(s, f, Store.Get(r, f.Id))));
                if (fields.FirstOrDefault(x => x.FIELD_ID == "OWNER_USER_ID") is EntityField owner) owner.STRING_VALUE ??= TeamValue(s, r)?.STRING_VALUE; // a task given to a team shows the team
                if (o.Name == "OPPORTUNITY" && o.Field("OPPORTUNITY_STATE") is FieldDef state) // the state, which the app's stage bar reads
                {
                    var sf = Field(s, state, Store.Get(r, state.Id));
                    sf.FIELD_ID = "OPPORTUNITY_STATE";
                    fields.Add(sf);
                }
                result.HEADER_INFO = new DetailHeaderInfo
                {
                    CAN_EDIT = true, CAN_DELETE = true, FIELDS = fields, CAN_FOLLOW = me != null,
                    ENABLE_AVATAR = o.Avatar, IMAGE_URL = s.Images.TryGetValue((o.Name, (long)r["ID"]), out var image) ? image.Url : null,
                    FOLLOW_ID = me == null ? null : s.Follows.Where(f => f.User == me.Id && f.Type == o.Name && f.RecordId == (long)r["ID"]).Select(f => (long?)f.Id).FirstOrDefault(),
                    // a ticket in the spam queue is offered that queue's actions: all but moving it to spam; a converted lead is not converted again
                    ACTION_MENU_ITEMS = o.Actions.Where(a => a.Key != "MoveTicketToSpam" || Store.Get(r, "QUEUE") as string != "Spam")
                        .Where(a => a.Key != "ConvertLead" || !string.Equals(fields.FirstOrDefault(x => x.FIELD_ID == "LEAD_STATUS_ID")?.STRING_VALUE, "Converted", StringComparison.OrdinalIgnoreCase))
                        .Select(a => new EntityActionMenuItem { ACTION_TYPE = a.Key, ACTION_LABEL = a.Value }).ToList(),
                    CUSTOM_BUTTONS = o.Buttons == null ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomButton>>(o.Buttons)
                };
            }
            if (detail)
                result.DETAIL_TAB_INFO = new DetailTabInfo { SECTIONS = Sections(s, o, r, false, null, false) };
            if (detail && o.Name == "EMAIL")
                result.DETAIL_TAB_INFO.SECTIONS.Add(EmailTracking(r));
            if (related)
                result.RELATED_TAB_INFO = Related(s, o, (long)r["ID"]);
            if (activity && o.HasActivities)
                result.ACTIVITY_TAB_INFO = new ActivityTabInfo
                {
                    SECTIONS = s.Objects.Values.Where(u => u.Activity && u != o).Select(u => (u, all: Activities(s, o, (long)r["ID"], u)))
                        .Select(x => new ActivityTabSection { SECTION_RENDER_ID = x.u.Name, SECTION_LABEL = x.u.Plural, TOTAL_COUNT = x.all.Count, ACTIVITIES = x.all.Take(Shown).ToList() }).ToList(),
                    ADD_OPTIONS = s.Objects.Values.Where(u => u.Activity && u.Name != "EMAIL").Select(u => new ActivityAddOption { RECORD_TYPE = u.Name, CAN_ADD = true }).ToList() // an email is sent, not added here
                };
            if (milestone && o.Name == "PROJECT")
                result.MILESTONE_TAB_INFO = new MilestoneTabInfo
                {
                    SECTIONS = new List<MilestoneTabSection> { new MilestoneTabSection { SECTION_RENDER_ID = "MILESTONE", SECTION_LABEL = "Milestones", MILESTONE_ITEMS = Milestones(s, (long)r["ID"]) } }
                };
            return result;
        }

        /// <summary>An email's tracking item: its opens, clicked links and delivery errors, from the email's own events (none for one just sent).</summary>
        static EntitySection EmailTracking(Dictionary<string, object> r)
        {
            var events = Store.Get(r, "#EVENTS") as Dictionary<string, List<EmailEvent>>;
            EntityField Events(string kind) => new EntityField
            {
                FIELD_ID = "EMAIL_" + kind.ToUpperInvariant(), FIELD_TYPE = "TEXT", JSON = Newtonsoft.Json.JsonConvert.SerializeObject(events?.GetValueOrDefault(kind) ?? new List<EmailEvent>())
            };
            return new EntitySection
            {
                SECTION_ID = "TRACKING", SECTION_LABEL = "Tracking", SECTION_DEFINITION = new EntitySectionDefinition { SECTION_VISIBLE = true },
                RENDER_ITEMS = new List<EntityRenderItem>
                {
                    new EntityRenderItem
                    {
                        RENDER_ITEM_ID = "EMAIL_ACTIONS", RENDER_ITEM_LABEL = "Opens and clicks", RENDER_ITEM_TYPE = "EMAIL_ACTIONS", RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition(),
                        FIELDS = new List<EntityField> { Events("opened"), Events("clicked"), Events("errors") } // in the order the app reads them
                    }
                }
            };
        }

        public static List<Milestone> ProjectMilestones(Store s, long projectId) => s.Milestones.Where(m => m.PROJECT_ID == projectId).OrderBy(m => m.DUE_DATE).ToList();

        public static List<MilestoneItem> Milestones(Store s, long projectId) => ProjectMilestones(s, projectId).Select(m => new MilestoneItem
        {
            RECORD_ID = m.MILESTONE_ID, RECORD_TYPE = "MILESTONE", CAN_EDIT = true, CAN_DELETE = true, TITLE = m.TITLE, USER = s.UserById(m.RESPONSIBLE_USER_ID ?? 0)?.Name,
            SUBTITLE = m.COMPLETED ? "Completed" : null, DATE_DUE = m.DUE_DATE, COMPLETED = m.COMPLETED, OWNER_USER_ID = m.RESPONSIBLE_USER_ID ?? 0
        }).ToList();

        const int Shown = 5; // items per related/activity section; the rest come page by page
        // Linked standard types and the RelatedTabSection list each one is shown in.
        public static readonly Dictionary<string, string> LinkLists = new Dictionary<string, string>
        {
            ["CONTACT"] = "CONTACTS", ["ORGANISATION"] = "ORGANISATIONS", ["OPPORTUNITY"] = "OPPORTUNITIES", ["PROJECT"] = "PROJECTS", ["LEAD"] = "LEADS"
        };

        /// <summary>
        /// Related sections: one per linkable type (render id = type) with the linked records, and
        /// one per lookup field of another type that points at this type (render id = TYPE.FIELD).
        /// </summary>
        public static RelatedTabInfo Related(Store s, ObjectDef o, long id)
        {
            var sections = new List<RelatedTabSection>();
            foreach (var u in s.Objects.Values.Where(u => LinkLists.ContainsKey(u.Name)))
            {
                var all = Links(s, o, id, u);
                var section = new RelatedTabSection { SECTION_RENDER_ID = u.Name, SECTION_LABEL = u.Plural, RECORD_TYPE = u.Name, CAN_ADD = true, TOTAL_COUNT = all.Count };
                typeof(RelatedTabSection).GetProperty(LinkLists[u.Name]).SetValue(section, all.Take(Shown).ToList());
                sections.Add(section);
            }
            if (s.Obj("NOTE") is ObjectDef note && o != note)
            {
                var notes = Notes(s, o, id);
                sections.Add(new RelatedTabSection { SECTION_RENDER_ID = note.Name, SECTION_LABEL = note.Plural, RECORD_TYPE = note.Name, CAN_ADD = true, TOTAL_COUNT = notes.Count, NOTES = notes.Take(Shown).ToList() });
            }
            var files = Files(s, o, id);
            sections.Add(new RelatedTabSection { SECTION_RENDER_ID = "FILE", SECTION_LABEL = "Files", RECORD_TYPE = "FILE", CAN_ADD = true, TOTAL_COUNT = files.Count, FILE_ATTACHMENTS = files.Take(Shown).ToList() });
            if (o.Name == "OPPORTUNITY" && s.Obj("OPPORTUNITYLINEITEM") != null) // its products; adding a product goes through the price book
            {
                var products = LineItems(s, id);
                sections.Add(new RelatedTabSection { SECTION_RENDER_ID = "OPPORTUNITYLINEITEM", SECTION_LABEL = "Products", RECORD_TYPE = "Product", CAN_ADD = true, TOTAL_COUNT = products.Count, OPPORTUNITY_LINE_ITEMS = products.Take(Shown).ToList() });
            }
            if (s.Obj("TICKET") is ObjectDef ticket && o != ticket) // its tickets, as ticket rows
            {
                var tickets = Tickets(s, o, id);
                sections.Add(new RelatedTabSection { SECTION_RENDER_ID = "TICKETS", SECTION_LABEL = ticket.Plural, RECORD_TYPE = "Ticket", TOTAL_COUNT = tickets.Count, TICKETS = tickets.Take(Shown).ToList() });
            }
            if (s.Obj("COMMENT") is ObjectDef comment && comment.Fields.Any(f => f.Type == "lookup" && f.Object == o.Name)) // notes, tasks and emails have comments
            {
                var comments = Comments(s, o, id);
                sections.Add(new RelatedTabSection { SECTION_RENDER_ID = comment.Name, SECTION_LABEL = comment.Plural, RECORD_TYPE = "Comment", CAN_ADD = true, TOTAL_COUNT = comments.Count, COMMENTS = comments.Take(Shown).ToList() });
            }
            if (o.Name == "OPPORTUNITY" && s.Obj("QUOTATION") is ObjectDef quote) // its quotes, added from the section's + with the opportunity preset
            {
                var quotes = Lookups(s, o, id, "QUOTATION.OPPORTUNITY_ID");
                sections.Add(new RelatedTabSection { SECTION_RENDER_ID = quote.Name, SECTION_LABEL = quote.Plural, RECORD_TYPE = "Quotation", CAN_ADD = true, TOTAL_COUNT = quotes.Count, ENTITIES = quotes.Take(Shown).ToList() });
            }
            if (o.Name == "QUOTATION" && s.Obj("QUOTATIONLINEITEM") != null) // its products, added through its price book as an opportunity's are
            {
                var lines = QuoteLineItems(s, id);
                sections.Add(new RelatedTabSection { SECTION_RENDER_ID = "QUOTATIONLINEITEM", SECTION_LABEL = "Products", RECORD_TYPE = "Product", CAN_ADD = true, TOTAL_COUNT = lines.Count, QUOTE_LINE_ITEMS = lines.Take(Shown).ToList() });
            }
            if (o.Name == "OPPORTUNITY") // its stage changes and the time spent in each stage
            {
                var stages = StageHistory(s, o, id);
                sections.Add(new RelatedTabSection { SECTION_RENDER_ID = "OPPORTUNITYHISTORY", SECTION_LABEL = "Stage history", RECORD_TYPE = "OpportunityHistory", TOTAL_COUNT = stages.Count, STAGE_HISTORY_ITEMS = stages.Take(Shown).ToList() });
                var durations = StageDurations(s, o, id);
                sections.Add(new RelatedTabSection { SECTION_RENDER_ID = "OPPORTUNITYSTAGEDURATION", SECTION_LABEL = "Stage durations", RECORD_TYPE = "OpportunityStageDuration", TOTAL_COUNT = durations.Count, STAGE_DURATION_ITEMS = durations.Take(Shown).ToList() });
            }
            var history = History(s, o, id);
            if (history.Count > 0)
                sections.Add(new RelatedTabSection { SECTION_RENDER_ID = "SYSTEMAUDITLOG", SECTION_LABEL = "History", RECORD_TYPE = "SystemAuditLog", TOTAL_COUNT = history.Count, AUDIT_LOGS = history.Take(Shown).ToList() });
            foreach (var (u, f) in s.Objects.Values.Where(u => u.Menu).SelectMany(u => u.Fields.Where(f => f.Type == "lookup" && f.Object == o.Name && !f.RelatedTo).Select(f => (u, f)))) // records kept on others (line items) have their own sections
            {
                var all = Lookups(s, o, id, u.Name + "." + f.Id);
                sections.Add(new RelatedTabSection
                {
                    SECTION_RENDER_ID = u.Name + "." + f.Id, SECTION_LABEL = $"{u.Plural} ({f.Label})", RECORD_TYPE = u.Name, IS_LOOKUP_RELATIONSHIP = true, CAN_ADD = true,
                    LOOKUP_FIELD_NAME = f.Id, TOTAL_COUNT = all.Count, ENTITIES = all.Take(Shown).ToList()
                });
            }
            return new RelatedTabInfo { SECTIONS = sections };
        }

        public static RelatedLink Link(Store s, ObjectDef other, LinkDef l, Dictionary<string, object> r) => new RelatedLink
        {
            RECORD_ID = (long)r["ID"], CAN_EDIT = true, CAN_DELETE = true, TITLE = s.RecordName(other, r), ROLE = l.Role,
            DETAILS = l.Details ?? Row(s, other, r).SUBTITLE?.STRING_VALUE, LINK_ID = l.Id
        };

        public static List<RelatedLink> Links(Store s, ObjectDef o, long id, ObjectDef other) => s.Linked(o, id, other).Select(x => Link(s, other, x.Link, x.Rec)).ToList();

        public static List<RelatedFileAttachment> Files(Store s, ObjectDef o, long id) => s.Files.Where(f => f.RECORD_TYPE == o.Name && f.RECORD_ID == id && !s.FieldImages.ContainsKey(f.FILE_ID)).OrderByDescending(f => f.DATE_CREATED_UTC)
            .Select(f => new RelatedFileAttachment { RECORD_ID = f.FILE_ID, CAN_EDIT = true, CAN_DELETE = true, FILE_NAME = f.FILE_NAME, FILE_SIZE = f.FILE_SIZE, CONTENT_TYPE = f.CONTENT_TYPE, URL = f.URL }).ToList();

        /// <summary>The record's history, newest first; each entry lists the changed fields.</summary>
        public static List<RelatedSystemAuditLog> History(Store s, ObjectDef o, long id) => s.Audit.Where(a => a.Type == o.Name && a.RecordId == id).OrderByDescending(a => a.Id)
            .Select(a => new RelatedSystemAuditLog
            {
                RECORD_ID = a.Id, CHANGED_RECORD_TYPE = a.Type, CHANGED_RECORD_ID = a.RecordId, DATE_CREATED_UTC = a.At, USER_NAME = s.UserById(a.User)?.Name, APPLICATION = "Mobile", OPERATION = a.Operation,
                CHANGESET_VALUE = string.Join("; ", a.Changes.Select(c => $"{c.Field.Label}: {s.Display(c.Field, c.Old) ?? "-"} > {s.Display(c.Field, c.New) ?? "-"}"))
            }).ToList();

        /// <summary>The comments on a note, task or email (the comment's NOTE_ID, TASK_ID or EMAIL_ID), newest first.</summary>
        public static List<RelatedComment> Comments(Store s, ObjectDef o, long id)
        {
            var comments = s.Obj("COMMENT");
            var f = comments?.Fields.FirstOrDefault(x => x.Type == "lookup" && x.Object == o.Name);
            if (f == null) return new List<RelatedComment>();
            return comments.Records.Where(r => Store.Get(r, f.Id) is long v && v == id)
                .OrderByDescending(r => Store.Get(r, "DATE_CREATED_UTC") as DateTime? ?? DateTime.MinValue).ThenByDescending(r => (long)r["ID"])
                .Select(r => new RelatedComment
                {
                    RECORD_ID = (long)r["ID"], CAN_EDIT = true, CAN_DELETE = true, BODY = Store.Get(r, "BODY") as string,
                    AUTHOR = s.UserById(Store.Get(r, "OWNER_USER_ID") as long? ?? 0)?.Name, DATE_CREATED_UTC = Store.Get(r, "DATE_CREATED_UTC") as DateTime? ?? DateTime.MinValue
                }).ToList();
        }

        /// <summary>
        /// An opportunity's stage changes from its history (audit log), newest first, each with the date, the user and the
        /// opportunity's values right after it (the record now, with the later changes taken back), and the stage it left.
        /// </summary>
        static List<(AuditEntry Entry, Dictionary<string, object> After, object From)> StageChanges(Store s, ObjectDef o, long id)
        {
            var state = new Dictionary<string, object>(s.Find(o, id), StringComparer.OrdinalIgnoreCase);
            var result = new List<(AuditEntry, Dictionary<string, object>, object)>();
            foreach (var a in s.Audit.Where(a => a.Type == o.Name && a.RecordId == id).OrderByDescending(a => a.Id))
            {
                var stage = a.Changes.Where(c => c.Field.Id == "STAGE_ID").ToList();
                if (stage.Count > 0) result.Add((a, new Dictionary<string, object>(state, StringComparer.OrdinalIgnoreCase), stage[0].Old));
                foreach (var c in a.Changes) state[c.Field.Id] = c.Old;
            }
            return result;
        }

        public static List<RelatedStageHistory> StageHistory(Store s, ObjectDef o, long id) => StageChanges(s, o, id).Select(x =>
        {
            var value = Store.Get(x.After, "BID_AMOUNT") as decimal?;
            var probability = Store.Get(x.After, "PROBABILITY") as decimal?;
            return new RelatedStageHistory
            {
                PIPELINE_NAME = s.Display(o.Field("PIPELINE_ID"), Store.Get(x.After, "PIPELINE_ID")), PIPELINE_STAGE_NAME = s.Display(o.Field("STAGE_ID"), Store.Get(x.After, "STAGE_ID")),
                AMOUNT_FORMATTED = s.Display(o.Field("BID_AMOUNT"), value), PROBABILITY = (short?)probability,
                EXPECTED_REVENUE_FORMATTED = value == null || probability == null ? null : (value.Value * probability.Value / 100).ToString(CultureInfo.InvariantCulture),
                FORECAST_CLOSE_DATE = Store.Get(x.After, "FORECAST_CLOSE_DATE") as DateTime?, LAST_MODIFIED_DATE = x.Entry.At, LAST_MODIFIED_USER = s.UserById(x.Entry.User)?.Name
            };
        }).ToList();

        /// <summary>
        /// The stages an opportunity has been in, newest first: each from the change that moved it there (the first one from
        /// when its history began, the server's start) to the next change, or to now, in whole days.
        /// </summary>
        public static List<RelatedStageDuration> StageDurations(Store s, ObjectDef o, long id)
        {
            var changes = StageChanges(s, o, id);
            var now = DateTime.UtcNow;
            var result = new List<RelatedStageDuration>();
            RelatedStageDuration Period(Dictionary<string, object> r, object stage, DateTime start, string user) => new RelatedStageDuration
            {
                PIPELINE_NAME = s.Display(o.Field("PIPELINE_ID"), Store.Get(r, "PIPELINE_ID")), STAGE_NAME = s.Display(o.Field("STAGE_ID"), stage),
                DAYS_IN_STAGE = (int)(now - start).TotalDays, STAGE_START_DATE = start, LAST_MODIFIED_USER = user
            };
            foreach (var x in changes)
            {
                if (Store.Get(x.After, "STAGE_ID") != null) result.Add(Period(x.After, Store.Get(x.After, "STAGE_ID"), x.Entry.At, s.UserById(x.Entry.User)?.Name));
                now = x.Entry.At;
            }
            var first = changes.Count == 0 ? s.Find(o, id) : changes[^1].After;
            var firstStage = changes.Count == 0 ? Store.Get(first, "STAGE_ID") : changes[^1].From;
            if (firstStage != null) result.Add(Period(first, firstStage, Store.Started, null));
            return result;
        }

        /// <summary>An opportunity's products: its line items, each priced from a price book entry.</summary>
        public static List<RelatedOpportunityLineItem> LineItems(Store s, long id)
        {
            var items = s.Obj("OPPORTUNITYLINEITEM");
            string Shown(Dictionary<string, object> r, string f) => s.Display(items.Field(f), Store.Get(r, f));
            return items.Records.Where(r => Store.Get(r, "OPPORTUNITY_ID") is long o && o == id).Select(r => new RelatedOpportunityLineItem
            {
                RECORD_ID = (long)r["ID"], CAN_EDIT = true, CAN_DELETE = true, OPPORTUNITY_ID = id, PRODUCT_ID = Store.Get(r, "PRODUCT_ID") as long? ?? 0, PRODUCT_NAME = Shown(r, "PRODUCT_ID"),
                SERVICE_DATE = Store.Get(r, "SERVICE_DATE") as DateTime?, UNIT_PRICE_FORMATTED = Shown(r, "UNIT_PRICE"), QUANTITY_FORMATTED = Shown(r, "QUANTITY")
            }).ToList();
        }

        /// <summary>A quote's products: its line items, each priced from a price book entry, less its discount (a percentage).</summary>
        public static List<RelatedQuotationLineItem> QuoteLineItems(Store s, long id)
        {
            var items = s.Obj("QUOTATIONLINEITEM");
            string Shown(Dictionary<string, object> r, string f) => s.Display(items.Field(f), Store.Get(r, f));
            return items.Records.Where(r => Store.Get(r, "QUOTE_ID") is long q && q == id).Select(r => new RelatedQuotationLineItem
            {
                RECORD_ID = (long)r["ID"], CAN_EDIT = true, CAN_DELETE = true, QUOTE_ID = id, PRODUCT_ID = Store.Get(r, "PRODUCT_ID") as long? ?? 0, PRODUCT_NAME = Shown(r, "PRODUCT_ID"),
                UNIT_PRICE_FORMATTED = Shown(r, "UNIT_PRICE"), QUANTITY_FORMATTED = Shown(r, "QUANTITY"), DISCOUNT_FORMATTED = Store.Get(r, "DISCOUNT") is decimal d ? $"{d.ToString(CultureInfo.InvariantCulture)}%" : null,
                TOTAL_PRICE_FORMATTED = ((Store.Get(r, "QUANTITY") as decimal? ?? 0) * (Store.Get(r, "UNIT_PRICE") as decimal? ?? 0) * (100 - (Store.Get(r, "DISCOUNT") as decimal? ?? 0)) / 100).ToString("0.##", CultureInfo.InvariantCulture)
            }).ToList();
        }

        public static List<RelatedNote> Notes(Store s, ObjectDef o, long id) => s.Linked(o, id, s.Obj("NOTE")).Select(x => new RelatedNote
        {
            RECORD_ID = (long)x.Rec["ID"], CAN_EDIT = true, CAN_DELETE = true, TITLE = s.RecordName(s.Obj("NOTE"), x.Rec), AUTHOR = s.UserById(Store.Get(x.Rec, "OWNER_USER_ID") as long? ?? 0)?.Name
        }).ToList();

        /// <summary>A record's tickets: those linked to it (the link can be removed), then, for a contact, those it requested.</summary>
        public static List<RelatedTicket> Tickets(Store s, ObjectDef o, long id)
        {
            var tickets = s.Obj("TICKET");
            RelatedTicket Row(Dictionary<string, object> r, LinkDef l) => new RelatedTicket
            {
                TICKET_ID = (long)r["ID"], TICKET_NUMBER = long.TryParse(Store.Get(r, "TICKET_NUMBER") as string, out var n) ? n : 0, SUBJECT = s.RecordName(tickets, r),
                STATUS = s.Display(tickets.Field("TICKET_STATUS"), Store.Get(r, "TICKET_STATUS")), DATE_CREATED_UTC = Store.Get(r, "DATE_CREATED_UTC") as DateTime? ?? DateTime.MinValue,
                CAN_EDIT = true, CAN_DELETE = l != null, LINK_ID = l?.Id ?? 0
            };
            var linked = s.Linked(o, id, tickets);
            return linked.Select(x => Row(x.Rec, x.Link))
                .Concat(o.Name == "CONTACT" ? tickets.Records.Where(r => Store.Get(r, "CONTACT_ID") is long c && c == id && !linked.Any(x => x.Rec == r)).Select(r => Row(r, null)) : Enumerable.Empty<RelatedTicket>())
                .ToList();
        }

        /// <summary>The records whose lookup field (render id TYPE.FIELD) holds this record.</summary>
        public static List<RelatedLookup> Lookups(Store s, ObjectDef o, long id, string renderId)
        {
            var parts = renderId.Split('.');
            var u = s.Obj(parts[0]);
            var f = parts.Length == 2 ? u?.Field(parts[1]) : null;
            if (f == null || f.Object != o.Name) return new List<RelatedLookup>();
            return s.Query(u, null, null, null, null, false, null, false).Where(r => Store.Get(r, f.Id) is long v && v == id)
                .Select(r => new RelatedLookup { RECORD_ID = (long)r["ID"], CAN_EDIT = true, CAN_DELETE = true, TITLE = s.RecordName(u, r) }).ToList();
        }

        /// <summary>The linked tasks, events or emails of a record, by date (undated last).</summary>
        public static List<ActivityItem> Activities(Store s, ObjectDef o, long id, ObjectDef u) => s.Linked(o, id, u)
            .Select(x => x.Rec).OrderBy(r => Store.Get(r, u.DateField?.Id) as DateTime? ?? DateTime.MaxValue)
            .Select(r => new ActivityItem
            {
                RECORD_ID = (long)r["ID"], RECORD_TYPE = u.Name, CAN_EDIT = true, CAN_DELETE = true, TITLE = s.RecordName(u, r),
                SUBTITLE = Row(s, u, r).SUBTITLE?.STRING_VALUE, USER_OR_TEAM = s.UserById(Store.Get(r, "OWNER_USER_ID") as long? ?? 0)?.Name ?? TeamValue(s, r)?.STRING_VALUE,
                ACTIVITY_COMPLETED = Store.Get(r, "COMPLETED") as bool? == true, ACTIVITY_DATE_UTC = Store.Get(r, u.DateField?.Id) as DateTime?, ALL_DAY = u.DateField?.Type == "date"
            }).ToList();

        // The link edit form: the linked record (new links only), role and details.
        public static readonly ObjectDef LinkObject = new ObjectDef
        {
            Name = "LINK", Label = "Link", Fields = new List<FieldDef>
            {
                new FieldDef { Id = "ROLE", Label = "Role", Type = "text", Section = "Link" }, new FieldDef { Id = "DETAILS", Label = "Details", Type = "multiline", Section = "Link" }
            }
        };

        public static ObjectDef LinkForm(ObjectDef child, bool isNew) => !isNew ? LinkObject : new ObjectDef
        {
            Name = "LINK", Label = "Link",
            Fields = LinkObject.Fields.Prepend(new FieldDef { Id = "LINK_CHILD_ID", Label = child.Label, Type = "lookup", Object = child.Name, Section = "Link", Required = true }).ToList()
        };

        public static Edit LinkEdit(Store s, ObjectDef child, LinkDef l, UserAccount me) => new Edit
        {
            RECORD_TYPE = child.Name, RECORD_ID = l?.Id ?? 0,
            SECTIONS = Sections(s, LinkForm(child, l == null), new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { ["ROLE"] = l?.Role, ["DETAILS"] = l?.Details }, true, me, l == null)
        };

        /// <summary>
        /// The edit layout of a record, or of a new one (record null) whose fields may be preset from
        /// the query, e.g. ORGANISATION_ID=3 when a contact is added from an organisation.
        /// </summary>
        public static Edit Edit(Store s, ObjectDef o, Dictionary<string, object> r, long recordId, UserAccount me, IEnumerable<KeyValuePair<string, string>> preset)
        {
            var isNew = recordId == 0;
            var values = r == null ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) : new Dictionary<string, object>(r, StringComparer.OrdinalIgnoreCase);
            foreach (var p in preset ?? Enumerable.Empty<KeyValuePair<string, string>>())
                if (isNew && o.Field(p.Key) is FieldDef f)
                    Store.Set(o, values, new[] { new EditField { FIELD_ID = f.Id, STRING_VALUE = p.Value } });
            if (isNew) s.DefaultPipeline(o, values);
            var edit = new Edit { RECORD_TYPE = o.Name, RECORD_ID = recordId, SECTIONS = Sections(s, o, values, true, me, isNew) };
            if (isNew && o.Name == "TICKET") edit.SECTIONS[0].RENDER_ITEMS.Add(FirstComment());
            return edit;
        }

        /// <summary>A new ticket's first comment, in the rich text editor that the app sends as TicketCommentBodyHtml.</summary>
        static EntityRenderItem FirstComment() => new EntityRenderItem
        {
            RENDER_ITEM_ID = "TicketCommentBodyHtml", RENDER_ITEM_LABEL = "Comment", RENDER_ITEM_TYPE = "FROALA", RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition(),
            FIELDS = new List<EntityField> { new EntityField { FIELD_ID = "TicketCommentBodyHtml", FIELD_LABEL = "Comment", FIELD_TYPE = "MULTILINETEXT", FIELD_DEFINITION = new EntityFieldDefinition { EDITABLE = true, VISIBLE = true } } }
        };

        public static FilterViewOptions Filters(ObjectDef o) => new FilterViewOptions
        {
            SORT_FIELDS = o.Sort.Select(id => new SortField { FIELD_NAME = id, FIELD_LABEL = o.Field(id)?.Label ?? id }).ToList(),
            FILTER_VIEW_GROUPS = new List<FilterViewGroup>
            {
                new FilterViewGroup { GROUP_NAME = o.Plural, ITEMS = o.Views.Select(v => new FilterView { VIEW_ID = v.Id, NAME = v.Name, IS_DEFAULT = v.Default }).ToList() }
            },
            CAN_FILTER_BY_TAGS = true,
            // what the bulk endpoints do; OWNER (responsible user) where a record has an owner field; macros on tickets
            BULK_OPTIONS = new[] { ("EDIT", "Edit"), ("ADD_TAGS", "Add tags"), ("ADD_LINKS", "Add links"), ("ADD_NOTES", "Add notes"), ("RECORD_OWNER", "Change record owner"), ("OWNER", "Change responsible user"), ("APPLY_MACRO", "Apply macro"), ("DELETE", "Delete") }
                .Where(b => b.Item1 != "RECORD_OWNER" && b.Item1 != "OWNER" || o.Field("OWNER_USER_ID") != null).Where(b => b.Item1 != "APPLY_MACRO" || o.Name == "TICKET")
                .Select(b => new BulkActionMenuItem { ACTION_TYPE = b.Item1, ACTION_LABEL = b.Item2 })
                .Concat(o.Views.Where(v => v.Id.StartsWith("QUEUE-", StringComparison.Ordinal)).Take(1).Select(v => new BulkActionMenuItem { ACTION_TYPE = "ACCEPT_QUEUE_LEADS", ACTION_LABEL = "Accept" })).ToList() // the app offers it on a queue's view
        };
    }
}
