/*
 * A plain holder that pairs a field name with a RelatedObject; it has no logic, and both settable
 * properties start out null.
 */
using NorvoNo.BL;
using Xamarin.Forms;
using NorvoNo.ViewModels;
using CSharpForMarkup;
using HtmlAgilityPack;
using System.Net.Http;

namespace NorvoNo.Presentation
{
    public class AttachmentAcquisitionOptions
    {
        public string FieldName { get; set; }

        public RelatedObject RelatedObject { get; set; }
    }
}
