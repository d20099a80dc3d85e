/*
 * Reads CRM entity records and their field, layout and render structures out of JSON. Each type
 * has a private field reader that maps JSON keys to properties. A ReadSingle method applies it
 * through ReadAllFields, and a ReadListOf method applies it through ReadList. Nested objects are
 * read with ReadValueObject and the matching ReadSingle method, and nested arrays are read with
 * the matching ReadListOf method, so a single Entity read can descend into fields, definitions,
 * dependencies and layouts. After reading, InitializeApiResponse overloads walk the nested objects
 * depth first. The Entity pass ends by calling the entity's own InitializeApiResponse, so by then
 * all of its children have been processed.
 */
using System.Collections.Generic;

using NorvoNo.BL;
using NorvoNo.BL.Contracts;

namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers
	{
		/// <summary>
		/// The keys cover identity, ownership, timestamps, visibility, permissions, custom fields
		/// and layout data. The result tells the caller whether the key was consumed.
		/// </summary>
		private bool ReadFieldOfEntity(string field, Entity x)
		{
			switch (field)
			{
				// Copies the record id into the base-class ID as well, so that, for example,
				// RECORD_ID 42 leaves both RECORD_ID and ID at 42. ID is only set when this key is
				// present.
				case "RECORD_ID": 
					x.RECORD_ID = ReadValueLong(); 
					((BusinessEntityBase)x).ID = x.RECORD_ID;
					return true;

				case "OBJECT_ID": 
					x.OBJECT_ID = ReadValueLong(); 
					return true;

				case "RECORD_NAME": 
					x.RECORD_NAME = ReadValueText(); 
					return true;

				// OWNER_USER_ID uses the non-nullable int reader, while CREATED_USER_ID below uses
				// the nullable one and can be null.
				case "OWNER_USER_ID": 
					x.OWNER_USER_ID = ReadValueInt(); 
					return true;

				case "CREATED_USER_ID": 
					x.CREATED_USER_ID = ReadValueIntNullable(); 
					return true;

				// Both timestamps use the non-nullable date reader, unlike the nullable dates read
				// elsewhere in this file.
				case "DATE_CREATED_UTC": 
					x.DATE_CREATED_UTC = ReadValueDate(); 
					return true;

				case "DATE_UPDATED_UTC": 
					x.DATE_UPDATED_UTC = ReadValueDate(); 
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

				case "CAN_EDIT": 
					x.CAN_EDIT = ReadValueBoolean(); 
					return true;

				case "CAN_DELETE": 
					x.CAN_DELETE = ReadValueBoolean(); 
					return true;

				// CUSTOMFIELDS holds the field values and CUSTOMFIELDS_METADATA holds their
				// definitions, and each is read as its own list.
				case "CUSTOMFIELDS": 
					x.CUSTOMFIELDS = ReadListOfField(); 
					return true;

				case "CUSTOMFIELDS_METADATA": 
					x.CUSTOMFIELDS_METADATA = ReadListOfLookupEntityFieldDefinition(); 
					return true;

				// EDIT_LAYOUT and DETAIL_LAYOUT share the same screen-layout reader and are stored
				// separately.
				case "EDIT_LAYOUT": 
					x.EDIT_LAYOUT = this.ReadValueObject( ReadSingleScreenLayoutMetadata); 
					return true;

				case "DETAIL_LAYOUT": 
					x.DETAIL_LAYOUT = this.ReadValueObject( ReadSingleScreenLayoutMetadata); 
					return true;

				case "RELATED": 
					x.RELATED = this.ReadValueObject( ReadSingleRelated); 
					return true;

				case "FOLLOW_ID": 
					x.FOLLOW_ID = ReadValueLongNullable(); 
					return true;

				case "IMAGE_URL": 
					x.IMAGE_URL = ReadValueText(); 
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Reads all fields first and then runs the post-read pass, which needs the nested
		/// metadata, layouts and related data to be in place.
		/// </summary>
		public Entity ReadSingleEntity()
		{
			Entity x = new Entity();
			this.ReadAllFields(x, ReadFieldOfEntity);
			InitializeApiResponse(x);
			return x;
		}

		public List<Entity> ReadListOfEntity()
		{
			List<Entity> lst = this.ReadList<Entity>(ReadFieldOfEntity);
			if (lst != null)
				foreach (Entity x in lst)
					InitializeApiResponse(x);
			return lst;
		}

		/// <summary>
		/// Initializes the children before the entity itself, so the entity's own
		/// InitializeApiResponse on its last line sees children that are already processed. Each
		/// null child is skipped.
		/// </summary>
		private static void InitializeApiResponse(Entity x)
		{
			if (x.CUSTOMFIELDS_METADATA != null)
				foreach (LookupEntityFieldDefinition xx in x.CUSTOMFIELDS_METADATA)
					InitializeApiResponse(xx);
			if (x.EDIT_LAYOUT != null)
				InitializeApiResponse(x.EDIT_LAYOUT);
			if (x.DETAIL_LAYOUT != null)
				InitializeApiResponse(x.DETAIL_LAYOUT);
			if (x.RELATED != null)
				InitializeApiResponse(x.RELATED);
			x.InitializeApiResponse();
		}


		/// <summary>
		/// Action menu items only have a type and a label, and have no post-read pass.
		/// </summary>
		private bool ReadFieldOfEntityActionMenuItem(string field, EntityActionMenuItem x)
		{
			switch (field)
			{
				case "ACTION_TYPE": 
					x.ACTION_TYPE = ReadValueText(); 
					return true;

				case "ACTION_LABEL": 
					x.ACTION_LABEL = ReadValueText(); 
					return true;

				default:
					return false;
			}
		}

		public EntityActionMenuItem ReadSingleEntityActionMenuItem()
		{
			EntityActionMenuItem x = new EntityActionMenuItem();
			this.ReadAllFields(x, ReadFieldOfEntityActionMenuItem);
			return x;
		}

		public List<EntityActionMenuItem> ReadListOfEntityActionMenuItem()
		{
			return this.ReadList<EntityActionMenuItem>(ReadFieldOfEntityActionMenuItem);
		}

		/// <summary>
		/// Holds one typed value per field. Each of the boolean, date, decimal, string,
		/// string-list, record and dropdown slots is read independently, and nothing here checks
		/// that it matches FIELD_TYPE.
		/// </summary>
		private bool ReadFieldOfEntityField(string field, EntityField x)
		{
			switch (field)
			{
				// FIELD_ID is read as text, unlike the numeric ids elsewhere in this file.
				case "FIELD_ID": 
					x.FIELD_ID = ReadValueText(); 
					return true;

				case "FIELD_TYPE": 
					x.FIELD_TYPE = ReadValueText(); 
					return true;

				case "BOOLEAN_VALUE": 
					x.BOOLEAN_VALUE = ReadValueBooleanNullable(); 
					return true;

				case "DATE_VALUE": 
					x.DATE_VALUE = ReadValueDateNullable(); 
					return true;

				case "DECIMAL_VALUE": 
					x.DECIMAL_VALUE = ReadValueDecimalNullable(); 
					return true;

				case "STRING_VALUE": 
					x.STRING_VALUE = ReadValueText(); 
					return true;

				// STRING_VALUES is a JSON array of strings and is read with ReadListText, not
				// ReadValueText.
				case "STRING_VALUES": 
					x.STRING_VALUES = ReadListText(); 
					return true;

				// A record reference is read as a composite key object.
				case "RECORD_VALUE": 
					x.RECORD_VALUE = this.ReadValueObject( ReadSingleCompositeRecordKey); 
					return true;

				case "SUBVALUES": 
					x.SUBVALUES = ReadListOfEntityFieldSubvalue(); 
					return true;

				// The definition is already initialized by ReadSingleEntityFieldDefinition, and
				// the EntityField pass initializes it again.
				case "FIELD_DEFINITION": 
					x.FIELD_DEFINITION = this.ReadValueObject( ReadSingleEntityFieldDefinition); 
					return true;

				case "DROPDOWN_OPTION_VALUE": 
					x.DROPDOWN_OPTION_VALUE = this.ReadValueObject( ReadSingleDropdownOption); 
					return true;

				case "JSON": 
					x.JSON = ReadValueText(); 
					return true;

				case "FIELD_LABEL": 
					x.FIELD_LABEL = ReadValueText(); 
					return true;

				default:
					return false;
			}
		}

		public EntityField ReadSingleEntityField()
		{
			EntityField x = new EntityField();
			this.ReadAllFields(x, ReadFieldOfEntityField);
			InitializeApiResponse(x);
			return x;
		}

		public List<EntityField> ReadListOfEntityField()
		{
			List<EntityField> lst = this.ReadList<EntityField>(ReadFieldOfEntityField);
			if (lst != null)
				foreach (EntityField x in lst)
					InitializeApiResponse(x);
			return lst;
		}

		/// <summary>
		/// Descends into FIELD_DEFINITION only when it was present in the JSON.
		/// </summary>
		private static void InitializeApiResponse(EntityField x)
		{
			if (x.FIELD_DEFINITION != null)
				InitializeApiResponse(x.FIELD_DEFINITION);
		}


		/// <summary>
		/// The default value slots mirror the typed value slots of EntityField. The nullable
		/// readers allow a null default.
		/// </summary>
		private bool ReadFieldOfEntityFieldDefinition(string field, EntityFieldDefinition x)
		{
			switch (field)
			{
				case "DEFAULT_BOOLEAN_VALUE": 
					x.DEFAULT_BOOLEAN_VALUE = ReadValueBooleanNullable(); 
					return true;

				case "DEFAULT_DATE_VALUE": 
					x.DEFAULT_DATE_VALUE = ReadValueDateNullable(); 
					return true;

				case "DEFAULT_DECIMAL_VALUE": 
					x.DEFAULT_DECIMAL_VALUE = ReadValueDecimalNullable(); 
					return true;

				case "DEFAULT_STRING_VALUE": 
					x.DEFAULT_STRING_VALUE = ReadValueText(); 
					return true;

				case "DEFAULT_STRING_VALUES": 
					x.DEFAULT_STRING_VALUES = ReadListText(); 
					return true;

				case "HELP_TEXT": 
					x.HELP_TEXT = ReadValueText(); 
					return true;

				case "DEPENDENCY": 
					x.DEPENDENCY = this.ReadValueObject( ReadSingleEntityFieldDependency); 
					return true;

				case "EDITABLE": 
					x.EDITABLE = ReadValueBoolean(); 
					return true;

				case "VISIBLE": 
					x.VISIBLE = ReadValueBoolean(); 
					return true;

				case "REQUIRED": 
					x.REQUIRED = ReadValueBoolean(); 
					return true;

				case "OPTIONS": 
					x.OPTIONS = ReadListText(); 
					return true;

				case "DEFAULT_RECORD_VALUE": 
					x.DEFAULT_RECORD_VALUE = this.ReadValueObject( ReadSingleCompositeRecordKey); 
					return true;

				// OPTIONS is a plain string list, and DROPDOWN_OPTIONS is a list of dropdown
				// option objects.
				case "DROPDOWN_OPTIONS": 
					x.DROPDOWN_OPTIONS = ReadListOfDropdownOption(); 
					return true;

				// Reads a nested numeric-range object.
				case "NUMERIC_RANGE": 
					x.NUMERIC_RANGE = this.ReadValueObject( ReadSingleNumericRange); 
					return true;
				case "SEARCHABLE": 
					x.SEARCHABLE = ReadValueBooleanNullable(); 
					return true;

				default:
					return false;
			}
		}

		public EntityFieldDefinition ReadSingleEntityFieldDefinition()
		{
			EntityFieldDefinition x = new EntityFieldDefinition();
			this.ReadAllFields(x, ReadFieldOfEntityFieldDefinition);
			InitializeApiResponse(x);
			return x;
		}

		public List<EntityFieldDefinition> ReadListOfEntityFieldDefinition()
		{
			List<EntityFieldDefinition> lst = this.ReadList<EntityFieldDefinition>(ReadFieldOfEntityFieldDefinition);
			if (lst != null)
				foreach (EntityFieldDefinition x in lst)
					InitializeApiResponse(x);
			return lst;
		}

		/// <summary>
		/// Forwards the pass to DEPENDENCY when it is present, and that overload does nothing yet.
		/// </summary>
		private static void InitializeApiResponse(EntityFieldDefinition x)
		{
			if (x.DEPENDENCY != null)
				InitializeApiResponse(x.DEPENDENCY);
		}


		/// <summary>
		/// A dependency names the controlling field and holds a list of filters, one for each
		/// controlling value.
		/// </summary>
		private bool ReadFieldOfEntityFieldDependency(string field, EntityFieldDependency x)
		{
			switch (field)
			{
				case "CONTROLLING_FIELD_ID": 
					x.CONTROLLING_FIELD_ID = ReadValueText(); 
					return true;

				case "OPTIONS_FILTERS": 
					x.OPTIONS_FILTERS = ReadListOfEntityFieldOptionsFilter(); 
					return true;

				default:
					return false;
			}
		}

		public EntityFieldDependency ReadSingleEntityFieldDependency()
		{
			EntityFieldDependency x = new EntityFieldDependency();
			this.ReadAllFields(x, ReadFieldOfEntityFieldDependency);
			InitializeApiResponse(x);
			return x;
		}

		public List<EntityFieldDependency> ReadListOfEntityFieldDependency()
		{
			List<EntityFieldDependency> lst = this.ReadList<EntityFieldDependency>(ReadFieldOfEntityFieldDependency);
			if (lst != null)
				foreach (EntityFieldDependency x in lst)
					InitializeApiResponse(x);
			return lst;
		}

		/// <summary>
		/// Takes part in the chain Entity, field, definition and dependency, so logic added here
		/// runs for every dependency reached from a field definition.
		/// </summary>
		private static void InitializeApiResponse(EntityFieldDependency x)
		{
		}


		/// <summary>
		/// Pairs one CONTROLLING_VALUE with the option strings allowed when the controlling field
		/// has that value.
		/// </summary>
		private bool ReadFieldOfEntityFieldOptionsFilter(string field, EntityFieldOptionsFilter x)
		{
			switch (field)
			{
				case "CONTROLLING_VALUE": 
					x.CONTROLLING_VALUE = ReadValueText(); 
					return true;

				case "OPTIONS": 
					x.OPTIONS = ReadListText(); 
					return true;

				default:
					return false;
			}
		}

		public EntityFieldOptionsFilter ReadSingleEntityFieldOptionsFilter()
		{
			EntityFieldOptionsFilter x = new EntityFieldOptionsFilter();
			this.ReadAllFields(x, ReadFieldOfEntityFieldOptionsFilter);
			return x;
		}

		public List<EntityFieldOptionsFilter> ReadListOfEntityFieldOptionsFilter()
		{
			return this.ReadList<EntityFieldOptionsFilter>(ReadFieldOfEntityFieldOptionsFilter);
		}

		/// <summary>
		/// A subvalue has a name plus nullable boolean, date and decimal slots and a string slot,
		/// and it has no post-read pass.
		/// </summary>
		private bool ReadFieldOfEntityFieldSubvalue(string field, EntityFieldSubvalue x)
		{
			switch (field)
			{
				case "SUBVALUE_NAME": 
					x.SUBVALUE_NAME = ReadValueText(); 
					return true;

				case "BOOLEAN_VALUE": 
					x.BOOLEAN_VALUE = ReadValueBooleanNullable(); 
					return true;

				case "DATE_VALUE": 
					x.DATE_VALUE = ReadValueDateNullable(); 
					return true;

				case "DECIMAL_VALUE": 
					x.DECIMAL_VALUE = ReadValueDecimalNullable(); 
					return true;

				case "STRING_VALUE": 
					x.STRING_VALUE = ReadValueText(); 
					return true;

				default:
					return false;
			}
		}

		public EntityFieldSubvalue ReadSingleEntityFieldSubvalue()
		{
			EntityFieldSubvalue x = new EntityFieldSubvalue();
			this.ReadAllFields(x, ReadFieldOfEntityFieldSubvalue);
			return x;
		}

		public List<EntityFieldSubvalue> ReadListOfEntityFieldSubvalue()
		{
			return this.ReadList<EntityFieldSubvalue>(ReadFieldOfEntityFieldSubvalue);
		}

		/// <summary>
		/// PARENT_ID is required as a long, while PRICEBOOK_ID can be null.
		/// </summary>
		private bool ReadFieldOfEntityPricebook(string field, EntityPricebook x)
		{
			switch (field)
			{
				case "PARENT_ID": 
					x.PARENT_ID = ReadValueLong(); 
					return true;

				case "PRICEBOOK_ID": 
					x.PRICEBOOK_ID = ReadValueLongNullable(); 
					return true;

				default:
					return false;
			}
		}

		public EntityPricebook ReadSingleEntityPricebook()
		{
			EntityPricebook x = new EntityPricebook();
			this.ReadAllFields(x, ReadFieldOfEntityPricebook);
			return x;
		}

		public List<EntityPricebook> ReadListOfEntityPricebook()
		{
			return this.ReadList<EntityPricebook>(ReadFieldOfEntityPricebook);
		}

		private bool ReadFieldOfEntityRenderItem(string field, EntityRenderItem x)
		{
			switch (field)
			{
				case "RENDER_ITEM_ID": 
					x.RENDER_ITEM_ID = ReadValueText(); 
					return true;

				case "RENDER_ITEM_LABEL": 
					x.RENDER_ITEM_LABEL = ReadValueText(); 
					return true;

				case "RENDER_ITEM_TYPE": 
					x.RENDER_ITEM_TYPE = ReadValueText(); 
					return true;

				// Field values in the list are initialized once by ReadListOfEntityField and again
				// by the render-item pass.
				case "FIELDS": 
					x.FIELDS = ReadListOfEntityField(); 
					return true;

				case "RENDER_ITEM_DEFINITION": 
					x.RENDER_ITEM_DEFINITION = this.ReadValueObject( ReadSingleEntityRenderItemDefinition); 
					return true;

				default:
					return false;
			}
		}

		public EntityRenderItem ReadSingleEntityRenderItem()
		{
			EntityRenderItem x = new EntityRenderItem();
			this.ReadAllFields(x, ReadFieldOfEntityRenderItem);
			InitializeApiResponse(x);
			return x;
		}

		public List<EntityRenderItem> ReadListOfEntityRenderItem()
		{
			List<EntityRenderItem> lst = this.ReadList<EntityRenderItem>(ReadFieldOfEntityRenderItem);
			if (lst != null)
				foreach (EntityRenderItem x in lst)
					InitializeApiResponse(x);
			return lst;
		}

		/// <summary>
		/// Initializes each field in FIELDS, which in turn reaches each field's definition and
		/// dependency.
		/// </summary>
		private static void InitializeApiResponse(EntityRenderItem x)
		{
			if (x.FIELDS != null)
				foreach (EntityField xx in x.FIELDS)
					InitializeApiResponse(xx);
		}


		/// <summary>
		/// The three flags use the non-nullable boolean reader.
		/// </summary>
		private bool ReadFieldOfEntityRenderItemDefinition(string field, EntityRenderItemDefinition x)
		{
			switch (field)
			{
				case "READ_ONLY": 
					x.READ_ONLY = ReadValueBoolean(); 
					return true;

				case "REQUIRED": 
					x.REQUIRED = ReadValueBoolean(); 
					return true;

				case "HIDDEN": 
					x.HIDDEN = ReadValueBoolean(); 
					return true;

				default:
					return false;
			}
		}

		public EntityRenderItemDefinition ReadSingleEntityRenderItemDefinition()
		{
			EntityRenderItemDefinition x = new EntityRenderItemDefinition();
			this.ReadAllFields(x, ReadFieldOfEntityRenderItemDefinition);
			return x;
		}

		/// <summary>
		/// Render-item definitions have no post-read pass, so this returns ReadList's result
		/// directly, which can be null.
		/// </summary>
		public List<EntityRenderItemDefinition> ReadListOfEntityRenderItemDefinition()
		{
			return this.ReadList<EntityRenderItemDefinition>(ReadFieldOfEntityRenderItemDefinition);
		}
	}
}
