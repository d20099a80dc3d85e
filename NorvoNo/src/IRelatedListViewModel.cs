/*
 * Flat list view model that adds a record id, a related object type and a model type.
 */
using System;
using NorvoNo.Glider;

namespace NorvoNo
{
    public interface IRelatedListViewModel : IFlatListViewModel
    {
        long RecordId { get; set; }
        FullObjectType RelatedListObjectType { get; set; }
        Type ModelType { get; }
    }
}
