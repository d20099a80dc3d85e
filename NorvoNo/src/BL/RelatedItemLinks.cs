/*
 * Writes and reads the typed id columns of an IRelatedItemLink and adds new links to a parent
 * record. A link holds one "related item" id, a task, email, event or note, chosen by the link's
 * concrete class. It also holds one linked entity id, a contact, lead, organisation, opportunity
 * or project, chosen from the target's type. AddRelatedItemLink combines these: it creates a
 * TLink, puts the parent's id in through SetRelatedItemId and the target's id through
 * SetLinkedEntityId, then appends the link to the parent's list. Every switch here throws
 * NotImplementedException for a kind it does not list.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.Reference;
using System;
using System.Collections.Generic;

namespace NorvoNo.BL
{
    public static class RelatedItemLinkExtensions
    {
        /// <summary>
        /// Maps the ObjectType enum to one id column and writes only that column. relatedObject is
        /// not checked for null here; AddRelatedItemLink checks it before it calls this.
        /// </summary>
        public static void SetLinkedEntityId(this IRelatedItemLink link, RelatedObject relatedObject)
        {
            if (link == null)
            {
                throw new ArgumentNullException("link");
            }

            switch (relatedObject.ObjectType)
            {
                case ObjectType.Contact:
                    link.CONTACT_ID = relatedObject.ObjectId;
                    break;
                case ObjectType.Lead:
                    link.LEAD_ID = relatedObject.ObjectId;
                    break;
                case ObjectType.Organisation:
                    link.ORGANISATION_ID = relatedObject.ObjectId;
                    break;
                case ObjectType.Opportunity:
                    link.OPPORTUNITY_ID = relatedObject.ObjectId;
                    break;
                case ObjectType.Project:
                    link.PROJECT_ID = relatedObject.ObjectId;
                    break;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Uses the same mapping as the RelatedObject overload but chooses the column from the
        /// runtime class name of the entity, so a subclass with another name falls to default and
        /// throws.
        /// </summary>
        public static void SetLinkedEntityId(this IRelatedItemLink link, ILinkableViaRelatedItem linkedEntity)
        {
            if (link == null)
            {
                throw new ArgumentNullException("link");
            }

            if (linkedEntity == null)
            {
                throw new ArgumentNullException("linkedEntity");
            }

            switch (linkedEntity.GetType().Name)
            {
                case "Contact":
                    link.CONTACT_ID = linkedEntity.ID;
                    break;
                case "Lead":
                    link.LEAD_ID = linkedEntity.ID;
                    break;
                case "Organisation":
                    link.ORGANISATION_ID = linkedEntity.ID;
                    break;
                case "Opportunity":
                    link.OPPORTUNITY_ID = linkedEntity.ID;
                    break;
                case "Project":
                    link.PROJECT_ID = linkedEntity.ID;
                    break;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Reads back the column that SetLinkedEntityId writes for a type of that name, and returns
        /// null when that column is unset.
        /// </summary>
        public static long? GetLinkedEntityId<T>(this IRelatedItemLink link) where T : ILinkableViaRelatedItem
        {
            if (link == null)
            {
                throw new ArgumentNullException("link");
            }

            switch (typeof(T).Name)
            {
                case "Contact":
                    return link.CONTACT_ID;

                case "Lead":
                    return link.LEAD_ID;

                case "Organisation":
                    return link.ORGANISATION_ID;

                case "Opportunity":
                    return link.OPPORTUNITY_ID;

                case "Project":
                    return link.PROJECT_ID;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Returns exactly five entries, unset columns included as nulls, in the order contact,
        /// organisation, opportunity, project, lead. This order differs from the order of the
        /// switches above.
        /// </summary>
        public static List<long?> ToListOfLinkedIds(this IRelatedItemLink link)
        {
            if (link == null)
            {
                throw new ArgumentNullException("link");
            }
            return new List<long?> { link.CONTACT_ID, link.ORGANISATION_ID, link.OPPORTUNITY_ID, link.PROJECT_ID, link.LEAD_ID };
        }

        /// <summary>
        /// The column is chosen by pattern matching on the link's concrete class. A null link
        /// matches no case and reaches default, so it throws NotImplementedException, not
        /// ArgumentNullException.
        /// </summary>
        public static void SetRelatedItemId(this IRelatedItemLink link, long relatedItemId)
        {
            switch (link)
            {
                case TaskLink taskLink:
                    taskLink.TASK_ID = relatedItemId;
                    break;
                case EmailLink emailLink:
                    emailLink.EMAIL_ID = relatedItemId;
                    break;
                case EventLink eventLink:
                    eventLink.EVENT_ID = relatedItemId;
                    break;
                case NoteLink noteLink:
                    noteLink.NOTE_ID = relatedItemId;
                    break;

                default:
                    throw new NotImplementedException();
            }
        }
    }

    public static class RelatedItemLinksParentExtensions
    {
        /// <summary>
        /// TParent must own a list of TLink and have an ID, and TLink needs a parameterless
        /// constructor so that it can be created here.
        /// </summary>
        public static void AddRelatedItemLink<TParent, TLink>(this TParent parent, RelatedObject relatedObject)
            where TParent : class, IBusinessEntity, IRelatedItemLinksParent<TLink>
            where TLink : IRelatedItemLink, new()
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            if (relatedObject == null)
            {
                throw new ArgumentNullException("relatedObject");
            }

            var parentType = typeof(TParent);
            // Refuses to link a record to its own kind, for example a Note to a Note, by comparing
            // the table type mapped from the object type with TParent.
            if (relatedObject.ObjectType.ObjectTypeToTable() == parentType)
            {
                throw new InvalidOperationException("Links of type 'IRelatedItemLink' cannot be homogenous.");
            }

            // Creates the list on first use, so the first link can be added to a parent whose list
            // is still null.
            if (parent.RelatedItemLinks == null)
            {
                parent.RelatedItemLinks = new List<TLink>();
            }

            // Only a Note parent gets SetLinkSubject. For any other parent the cast gives null and
            // the call is skipped.
            var noteParent = parent as Note;
            noteParent?.SetLinkSubject(relatedObject);

            var link = new TLink();
            // The parent's id goes into the item column and the target's id into the entity
            // column. SetRelatedItemId throws for any link class other than the four it knows.
            link.SetRelatedItemId(parent.ID);
            link.SetLinkedEntityId(relatedObject);

            parent.RelatedItemLinks.Add(link);
        }
    }
}
