/*
 * Supplies image resource ids: a fixed id for each referenced entity kind, and ids built from SVG
 * XML, an icon name or a full object type.
 */
using NorvoNo.BL.Contracts;

namespace NorvoNo.Presentation
{
    public interface IAlrivanImageProvider
    {
        IImageResourceId ReferencedEntity_Lead { get; }
        IImageResourceId ReferencedEntity_Contact { get; }
        IImageResourceId ReferencedEntity_Organisation { get; }
        IImageResourceId ReferencedEntity_Opportunity { get; }
        IImageResourceId ReferencedEntity_Project { get; }
        IImageResourceId ReferencedEntity_Task { get; }
        /// <summary>
        /// A second task id, kept alongside ReferencedEntity_Task.
        /// </summary>
        IImageResourceId ReferencedEntity_Task_Incompleted { get; }
        IImageResourceId ReferencedEntity_Email { get; }
        IImageResourceId ReferencedEntity_Event { get; }
        IImageResourceId ReferencedEntity_User { get; }
        IImageResourceId ReferencedEntity_Note { get; }
        IImageResourceId ReferencedEntity_FileAttachment { get; }
        IImageResourceId ReferencedEntity_Comment { get; }

        /// <summary>
        /// Render size and padding are optional SizeF values defaulting to null, and the aspect
        /// ratio is not retained unless requested.
        /// </summary>
        IImageResourceId FromSvgXml(string svgName, string svgXml, System.Drawing.SizeF? renderSize = null, bool retainAspectRatio = false, System.Drawing.SizeF? padding = null);

        IImageResourceId FromIconName(string iconName, System.Drawing.SizeF? renderSize = null, bool retainAspectRatio = false, System.Drawing.SizeF? padding = null);

        /// <summary>
        /// The three factory methods share the same optional sizing parameters and differ only in
        /// their source.
        /// </summary>
        IImageResourceId FromFullObjectType(FullObjectType fullObjectType, System.Drawing.SizeF? renderSize = null, bool retainAspectRatio = false, System.Drawing.SizeF? padding = null);
    }
}
