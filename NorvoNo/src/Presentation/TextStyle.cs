/*
 * Named text styles for notifications, title cards, quotes and inline formatting, plus two alias
 * names.
 */
namespace NorvoNo.Presentation
{
    public enum TextStyle
    {
        None,
        NotificationDefault,
        NotificationEntityType,
        NotificationEntityName,
        NotificationEntityNameHighlighted,
        NotificationUserName,
        NotificationDetails,
        Glyph,
        Link,
        TitleCardTitle,
        TitleCardDescription,
        TitleCardDescriptionHighlighted,
        TitleCardTopCaption,
        Quote,
        Quoted,
        Icon,
        Bold,
        Heading,
        HeadingBold,
        Italics,
        Timestamp,
        Mention,
        /// <summary>
        /// NormalText and SingleQuotes share the values of None and Quoted, so one switch cannot
        /// case both names of a pair, and ToString may print either name.
        /// </summary>
        NormalText = None,
        SingleQuotes = Quoted
    }
}
